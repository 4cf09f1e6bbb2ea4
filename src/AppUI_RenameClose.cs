/*
 * Declares a delegate type for callbacks that receive a new name.
 */
namespace AppUI
{
    public delegate void RenameCloseHandler(string newName);
}
