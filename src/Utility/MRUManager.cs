/*
 * Keeps a most-recently-used list of up to ten file paths, newest first, in the current user's
 * registry as values File1 to File10, and mirrors it in a menu item's drop-down. Initialize loads
 * the list and must run before Add or Remove, because Save and BuildMenu use the key path and menu
 * item it stores. Every change goes through Save, which rewrites the registry values and rebuilds
 * the menu. Clicking an entry raises MruOpenEvent with that entry's path.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Win32;

namespace AppUI.Utility
{
    /// <summary>
    /// Keeps the most recently opened project files, newest first, under a registry key of the
    /// current user, and lists them under a menu item; clicking one raises MruOpenEvent.
    /// </summary>
    public class MRUManager
    {
        public delegate void MruFileOpenEventHandler(object sender, MruFileOpenEventArgs e);

        public class MruFileOpenEventArgs : EventArgs
        {
            public MruFileOpenEventArgs(string fileName)
            {
                FileName = fileName;
            }

            public string FileName { get; private set; }
        }

        public event MruFileOpenEventHandler MruOpenEvent;

        private const int MaxFiles = 10;

        private List<string> files = new List<string>();
        private ToolStripMenuItem recentFilesItem;
        private string registryPath;

        public void Initialize(Form owner, ToolStripMenuItem recentFilesItem, string registryPath)
        {
            this.recentFilesItem = recentFilesItem;
            this.registryPath = registryPath;

            files.Clear();
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(registryPath))
            {
                if (key != null)
                {
                    for (int i = 1; i <= MaxFiles; i++)
                    {
                        // Missing or empty values are skipped, so gaps in the numbering close up
                        // when the list loads.
                        string file = key.GetValue("File" + i) as string;
                        if (!string.IsNullOrEmpty(file))
                            files.Add(file);
                    }
                }
            }
            BuildMenu();
        }

        public void Add(string file)
        {
            // Paths are compared ignoring case, so adding "A.dat" when "a.dat" is listed moves
            // that entry to the top instead of listing it twice.
            files.RemoveAll(f => string.Equals(f, file, StringComparison.OrdinalIgnoreCase));
            files.Insert(0, file);
            // When an eleventh entry is added, the oldest one, at index 10, is dropped.
            if (files.Count > MaxFiles)
                files.RemoveRange(MaxFiles, files.Count - MaxFiles);
            Save();
        }

        public void Remove(string file)
        {
            files.RemoveAll(f => string.Equals(f, file, StringComparison.OrdinalIgnoreCase));
            Save();
        }

        private void Save()
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(registryPath))
            {
                for (int i = 1; i <= MaxFiles; i++)
                {
                    // Values past the end of the list are deleted so a shorter list leaves no
                    // stale entries; passing false stops the delete from throwing when a value is
                    // absent.
                    if (i <= files.Count)
                        key.SetValue("File" + i, files[i - 1]);
                    else
                        key.DeleteValue("File" + i, false);
                }
            }
            BuildMenu();
        }

        private void BuildMenu()
        {
            recentFilesItem.DropDownItems.Clear();
            for (int i = 0; i < files.Count; i++)
            {
                // Labels read "1 path", numbered from 1, while the Tag keeps the bare path for
                // item_Click.
                ToolStripMenuItem item = new ToolStripMenuItem((i + 1) + " " + files[i]);
                item.Tag = files[i];
                item.Click += new EventHandler(item_Click);
                recentFilesItem.DropDownItems.Add(item);
            }
            // An empty list leaves the menu item disabled.
            recentFilesItem.Enabled = files.Count > 0;
        }

        private void item_Click(object sender, EventArgs e)
        {
            if (MruOpenEvent != null)
                MruOpenEvent(this, new MruFileOpenEventArgs((string)((ToolStripMenuItem)sender).Tag));
        }
    }
}
