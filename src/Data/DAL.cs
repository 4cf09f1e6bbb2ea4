/*
 * Reads and writes the application's OleDb database: ion libraries and their compositions, project
 * details with attachments, water analyses, multiple-feed data, and lookup tables for machines,
 * chemicals, elements, units and energy recovery devices. Every method that touches the database
 * stores a connection from Connection.GetConnection in the shared oleconn field, opens it, runs
 * its commands and closes it, mostly in a finally block. Reads fill a DataTable through an adapter
 * or DataTable.Load; saves that span several tables run under one OleDbTransaction and commit only
 * when every insert reports an affected row. Because oleconn, _command and oleTransaction are
 * instance fields reassigned by each call, calls on one instance must not overlap, and
 * AddUpdateWAInfo depends on the connection GetWAIonCompID leaves in oleconn. Most text values are
 * bound through AddTextParameter as positional "?" parameters, while numbers are concatenated into
 * the SQL text.
 */
using System;
using System.Data;
using System.Configuration;
using System.Data.OleDb;
using AppUI.Utility;

namespace AppUI.Data
{
    /// <summary>
    /// This Class Contains the database operations of the application.
    /// </summary>
    internal class DAL
    {
        /// <summary>
        /// Command reused across most methods, each call reassigning it. GetNewProjectNum,
        /// FillWaterAnalysisData, FillIonComposition, AddUpdateWAInfo, GetWAIonCompID and
        /// FillIonCompositionEDI declare a local _command that hides this field, so their commands
        /// never land here.
        /// </summary>
        OleDbCommand _command;
        /// <summary>
        /// Connection of the call in progress. Each method replaces it, so a finally block closes
        /// whatever connection the field refers to at that moment; a nested call such as
        /// GetWAIonCompID or GetAllProjects leaves its own connection here.
        /// </summary>
        OleDbConnection oleconn;
        /// <summary>
        /// Transaction used by SaveCustomLibrary and DeleteCustomLibrary, begun after their library
        /// id lookup; the other writing methods keep their transaction in a local variable. The
        /// field keeps its last value after those methods return.
        /// </summary>
        OleDbTransaction oleTransaction;

        /// <summary>
        /// Binds the Default Ion libraries like Sea Water, Surface Water, Well Water etc.
        /// </summary>
        /// <returns>The data table which is going to get binded to the grid</returns>
        public DataTable BindDefaultCustomIonComposition()
        {
            // Created before the try so the finally can reach it; the adapter adds the columns
            // from the query's result.
            DataTable dtIonCompComb = new DataTable();
            string strQuery;
            try
            {
                oleconn = Connection.GetConnection();
                // Joins each custom library to its composition rows and keeps only libraries
                // flagged [Default] = 1, so the result holds the rows of every default library
                // together. Deviation and DefaultValue come back renamed Charge and Mass, and
                // IonName as "Ion Name".
                strQuery = "SELECT CustomLibraryComposition.IonLibraryID, CustomLibraryComposition.IonID, CustomLibraryComposition.IonName AS [Ion Name], CustomLibraryComposition.Polarity, CustomLibraryComposition.Symbol, CustomLibraryComposition.Deviation AS Charge, CustomLibraryComposition.DefaultValue AS Mass, CustomLibraryComposition.UserValue FROM (CustomIonLibrary INNER JOIN CustomLibraryComposition ON CustomIonLibrary.IonLibraryID = CustomLibraryComposition.IonLibraryID)" + 
                "WHERE (CustomIonLibrary.[Default] = 1)";
                _command = new OleDbCommand(strQuery, oleconn);
                // OleDbDataAdapter.Fill would open and close a closed connection by itself;
                // because the connection is opened here, Fill leaves it open and the finally
                // closes it.
                oleconn.Open();
                OleDbDataAdapter adptrIonCompComb = new OleDbDataAdapter(_command);
                adptrIonCompComb.Fill(dtIonCompComb);
                return dtIonCompComb;
            }

            finally
            {
                oleconn.Close();
                // The return value was taken before the finally runs, so setting the local to null
                // does not change what the caller gets.
                dtIonCompComb = null;
            }
        }

        /// <summary>
        /// Gets the Mandatory Ion Composition of the Ion Compositions to be shown first
        /// </summary>
        /// <returns>Datatable which contains the Mandatory ion composition</returns>
        public DataTable BindMandatoryIonComposition()
        {
            // Reads a comma-separated list of ion names from the DefaultIonsCompositionList app
            // setting. If the key is absent the value is null and the Insert below throws before
            // any connection is opened.
            string strConfigValue = ConfigurationManager.AppSettings["DefaultIonsCompositionList"];

            strConfigValue = strConfigValue.Insert(0, "\'");
            strConfigValue = strConfigValue.Insert(strConfigValue.Length, "\'");
            // Turns the list into quoted SQL literals: the two inserts wrap the whole string in
            // quotes and the replace closes and reopens a quote at each comma. Example: A,B
            // becomes 'A,B' and then 'A','B'. Spaces beside a comma stay inside the quotes, so "A,
            // B" would look for " B".
            strConfigValue = strConfigValue.Replace(",", "\',\'");
            DataTable dtIonCompComb = new DataTable();

            try
            {
                oleconn = Connection.GetConnection();
                // Selects from IonLibrary, not from a custom library, every ion whose name is in
                // that list; Value is renamed Mass to match the column name the other ion queries
                // use. Names that match no row are dropped without error.
                string strQuery = "SELECT IonID,IonName,Polarity,Symbol, Deviation as Charge, [Value] as Mass,UserValue FROM IonLibrary WHERE (IonName IN (" + strConfigValue + "))";

                _command = new OleDbCommand(strQuery, oleconn);
                oleconn.Open();
                OleDbDataAdapter adptrIonCompComb = new OleDbDataAdapter(_command);
                adptrIonCompComb.Fill(dtIonCompComb);
                return dtIonCompComb;
            }
            finally
            {
                oleconn.Close();
                dtIonCompComb = null;
            }
        }

        /// <summary>
        /// Gets the Custom Ion Library Composition according to the id sent.
        /// </summary>
        /// <param name="IonlibID">The Ion Library Id for which the composition has to be found out</param>
        /// <returns>The custom ion library composition</returns>
        public DataTable GetCustomIonCompositionByLibraryId(int IonlibID)
        {
            DataTable dtIonCompByLibid = new DataTable();
            string strQuery;
            try
            {
                oleconn = Connection.GetConnection();
                // Selects every column of the composition rows of one library; an id with no rows
                // yields an empty table that still has the columns.
                strQuery = "SELECT * from customLibraryComposition where IonLibraryId=" + IonlibID;
                _command = new OleDbCommand(strQuery, oleconn);
                oleconn.Open();
                OleDbDataAdapter adptrIonCompByLibid = new OleDbDataAdapter(_command);
                adptrIonCompByLibid.Fill(dtIonCompByLibid);
                return dtIonCompByLibid;
            }
            finally
            {
                oleconn.Close();
                dtIonCompByLibid = null;
            }
        }


        /// <summary>
        /// Looks up the multiplier and constant for the named sub-unit within the unit set the
        /// project's uom column points to (UnitDetail.UnitId joined to ProjectInfo.uom). Both
        /// outputs stay 0 when no row matches. The overload below runs the same query and differs
        /// only in returning doubles.
        /// </summary>
        public void GetUoMConversionParams(string subUnitName, int projectNum, out float multiplier, out float constant)
        {
            //Set up default values
            multiplier = 0.0F;
            constant = 0.0F;
            oleconn = Connection.GetConnection();
            oleconn.Open();
            _command = oleconn.CreateCommand();
            // The sub-unit name fills the single "?" through AddTextParameter; projectNum is an
            // int and is concatenated directly into the text.
            _command.CommandText = "select multiplier, constant from unitdetail ud inner join projectinfo pi on ud.unitid = pi.uom where subunitname = ? and projectno = " + projectNum;
            AddTextParameter(_command, "@subunitname", subUnitName);
            // CreateCommand already bound the command to this connection, so this assignment
            // repeats that binding.
            _command.Connection = oleconn;
            IDataReader rdr = _command.ExecuteReader();
            // Only the first matching row is read; any further rows with the same sub-unit name
            // are ignored.
            if (rdr.Read())
            {
                multiplier = Utilities.GetValue(rdr[0]);
                constant = Utilities.GetValue(rdr[1]);
            }
            oleconn.Close();

        }
        /// <summary>
        /// Double version of the lookup above: same query, same defaults of 0 when nothing matches.
        /// </summary>
        public void GetUoMConversionParams(string subUnitName, int projectNum, out double multiplier, out double constant)
        {
            //Set up default values
            multiplier = 0.0D;
            constant = 0.0D;
            oleconn = Connection.GetConnection();
            oleconn.Open();
            _command = oleconn.CreateCommand();
            _command.CommandText = "select multiplier, constant from unitdetail ud inner join projectinfo pi on ud.unitid = pi.uom where subunitname = ? and projectno = " + projectNum;
            AddTextParameter(_command, "@subunitname", subUnitName);
            _command.Connection = oleconn;
            IDataReader rdr = _command.ExecuteReader();
            if (rdr.Read())
            {
                multiplier = Utilities.GetValue(rdr[0]);
                constant = Utilities.GetValue(rdr[1]);
            }
            oleconn.Close();

        }

        /// <summary>
        /// Save the current Library as a Custom Library
        /// </summary>
        /// <param name="IonData">The Data table which contains the Ion Data.</param>
        /// <param name="LibraryName">The Library name which is to be saved</param>
        /// <param name="isNew">Is this name is a new Ion library name or it already exists</param>
        /// <returns>Is the library saved successfully.</returns>
        public bool SaveCustomLibrary(DataTable IonData, string LibraryName, bool isNew, int colIndex)
        {

            // The per-row values are declared once and overwritten for each row of IonData inside
            // the loops below.
            string strIname = string.Empty;
            string strIsymbol = string.Empty;
            double dblIvalue = 0;
            bool blnSuccess = false;
            int intResult = 0;
            int intCharge = 0;


            try
            {
                oleconn = Connection.GetConnection();
                oleconn.Open();

                // Looks up the id of an existing library by trimmed name before the transaction
                // starts. Only the update branch uses the result; Convert.ToString turns a missing
                // row (null) or DBNull into an empty string.
                string strIonLibId = "SELECT IonLibraryId from customIonLibrary where Name = ?";
                _command = new OleDbCommand(strIonLibId, oleconn);
                AddTextParameter(_command, "@Name", LibraryName.Trim());
                string strIonLibResult = Convert.ToString(_command.ExecuteScalar());
                // Every insert and delete below passes this transaction to its command, so the
                // header row and all composition rows commit or roll back as one unit.
                oleTransaction = oleconn.BeginTransaction();
                try
                {
                    if (isNew)
                    {
                        // New libraries are stored with [Default] = 0, so the default-only queries
                        // in BindDefaultCustomIonComposition and FillIonComposition skip them
                        // while the flag stays 0.
                        OleDbCommand libraryCommand = new OleDbCommand("insert into CustomIonLibrary(Name,[Default]) values(?,0)", oleconn, oleTransaction);
                        AddTextParameter(libraryCommand, "@Name", LibraryName);
                        intResult = libraryCommand.ExecuteNonQuery();
                        // An insert that reports no row rolls back, closes and returns false; the
                        // finally below still runs and closes the connection a second time, which
                        // Close allows.
                        if (intResult == 0)
                        {
                            oleTransaction.Rollback();
                            oleconn.Close();
                            return false;
                        }

                        intResult = 0;
                        blnSuccess = true;
                        int intCustomIonLibraryId;
                        // @@identity, run on the same connection and transaction, returns the
                        // autonumber the insert above just generated; it becomes the IonLibraryID
                        // of every composition row. The cast unboxes, so the value must come back
                        // as an Int32.
                        intCustomIonLibraryId = (int)(new OleDbCommand("Select @@identity", oleconn, oleTransaction).ExecuteScalar());
                        foreach (DataRow ionRow in IonData.Rows)
                        {
                            //Rows deleted in the grid are not saved to the library.
                            if (ionRow.RowState != DataRowState.Deleted)
                            {
                                // Column 1 holds the display name built by the composition queries
                                // as Name (Symbol). Everything before the "(" except the one
                                // character in front of it becomes the name, and the text between
                                // the brackets becomes the symbol. Example: "Abc (X)" has "(" at
                                // 4, so the name is Substring(0, 3) = "Abc" and the symbol
                                // Substring(5, 6 - 5) = "X". Charge and mass are then read from
                                // columns 3 and 4.
                                if (ionRow[1].ToString().Contains("("))
                                {
                                    strIname = ionRow[1].ToString().Substring(0, ionRow[1].ToString().IndexOf("(") - 1);
                                    strIsymbol = ionRow[1].ToString().Substring(ionRow[1].ToString().IndexOf("(") + 1, ionRow[1].ToString().IndexOf(")") - (ionRow[1].ToString().IndexOf("(") + 1));
                                    intCharge = Convert.ToInt16(ionRow[3].ToString());
                                    dblIvalue = Convert.ToDouble(ionRow[4].ToString());
                                }
                                else
                                {
                                    // A name without brackets is saved whole with no symbol, and
                                    // its charge and mass are saved as 0 rather than read from the
                                    // grid.
                                    strIname = ionRow[1].ToString();
                                    strIsymbol = null;
                                    intCharge = 0;
                                    dblIvalue = 0.0;
                                }
                                // The library id, IonId, charge, mass and the three concentration
                                // values are concatenated into the SQL; name, polarity and symbol
                                // fill the three "?" in that order. The concentrations come from
                                // the three columns starting at colIndex, so colIndex 5 stores
                                // columns 5, 6 and 7 as mg/l, meq/l and ppm as CaCO3.
                                string strIonComposition = "insert into CustomLibraryComposition(IonLibraryID,IonId,IonName,Polarity,Symbol,Deviation,DefaultValue,[mg/l], [meq/l], [ppm as caco3]) values(" + intCustomIonLibraryId + "," + ionRow["IonId"] + ", ?,?,?," + intCharge + "," + dblIvalue + "," + Utilities.GetValue(ionRow[colIndex]) + "," + Utilities.GetValue(ionRow[colIndex+1]) + "," + Utilities.GetValue(ionRow[colIndex+2]) + ")";
                                OleDbCommand compositionCommand = new OleDbCommand(strIonComposition, oleconn, oleTransaction);
                                AddTextParameter(compositionCommand, "@IonName", strIname);
                                AddTextParameter(compositionCommand, "@Polarity", ionRow["Polarity"]);
                                // A null symbol reaches the database as an empty string, because
                                // AddTextParameter replaces null with string.Empty.
                                AddTextParameter(compositionCommand, "@Symbol", strIsymbol);
                                intResult = compositionCommand.ExecuteNonQuery();
                                // The first row whose insert affects nothing ends the loop, and
                                // the rollback below also removes the new header row.
                                if (intResult == 0)
                                {
                                    blnSuccess = false;
                                    break;
                                }
                            }
                        }
                        if (blnSuccess)
                        {
                            oleTransaction.Commit();
                        }
                        else
                        {
                            oleTransaction.Rollback();
                        }
                    }
                    else
                    {
                        // Existing library: its composition rows are deleted and then rewritten
                        // from IonData under the same transaction, using the id found by the
                        // lookup made before the transaction.
                        string strDeleteCust = "Delete from CustomLibraryComposition where IonLibraryId=" + strIonLibResult.ToString();
                        intResult = new OleDbCommand(strDeleteCust, oleconn, oleTransaction).ExecuteNonQuery();
                        // If the delete removes no row, the transaction is rolled back and false
                        // is returned, so a library that has no composition rows is not rewritten
                        // here. The finally still closes the connection.
                        if (intResult == 0)
                        {
                            //Rollback the transaction.
                            oleTransaction.Rollback();

                            return false;
                        }
                        intResult = 0;
                        blnSuccess = true;
                        foreach (DataRow ionRow in IonData.Rows)
                        {
                            //Rows deleted in the grid are not saved to the library.
                            if (ionRow.RowState != DataRowState.Deleted)
                            {
                                if (ionRow[1].ToString().Contains("("))
                                {
                                    strIname = ionRow[1].ToString().Substring(0, ionRow[1].ToString().IndexOf("(") - 1);
                                    strIsymbol = ionRow[1].ToString().Substring(ionRow[1].ToString().IndexOf("(") + 1, ionRow[1].ToString().IndexOf(")") - (ionRow[1].ToString().IndexOf("(") + 1));
                                    intCharge = Convert.ToInt16(ionRow[3].ToString());
                                    dblIvalue = Convert.ToDouble(ionRow[4].ToString());
                                }
                                else
                                {
                                    strIname = ionRow[1].ToString();
                                    strIsymbol = null;
                                    intCharge = 0;
                                    dblIvalue = 0.0;
                                }
                                // Same row parsing and insert as for a new library, except that
                                // the library id is the looked-up one converted back to an int.
                                string strIonComposition = "insert into CustomLibraryComposition(IonLibraryID,IonId,IonName,Polarity,Symbol,Deviation,DefaultValue,[mg/l], [meq/l], [ppm as caco3]) values(" + Convert.ToInt32(strIonLibResult) + "," + ionRow["IonId"] + ", ?,?,?," + intCharge + "," + dblIvalue + "," + Utilities.GetValue(ionRow[colIndex]) + "," + Utilities.GetValue(ionRow[colIndex+1]) + "," + Utilities.GetValue(ionRow[colIndex+2]) + ")";
                                OleDbCommand compositionCommand = new OleDbCommand(strIonComposition, oleconn, oleTransaction);
                                AddTextParameter(compositionCommand, "@IonName", strIname);
                                AddTextParameter(compositionCommand, "@Polarity", ionRow["Polarity"]);
                                AddTextParameter(compositionCommand, "@Symbol", strIsymbol);
                                intResult = compositionCommand.ExecuteNonQuery();
                            }
                            if (intResult == 0)
                            {
                                blnSuccess = false;
                                break;
                            }
                        }
                        if (blnSuccess)
                        {
                            //Commit the transaction.
                            oleTransaction.Commit();
                        }
                        else
                        {
                            //Rollback the transaction.
                            oleTransaction.Rollback();
                        }
                    }
                    // Reached after either commit or rollback; the result tells the caller which
                    // one happened.
                    return blnSuccess;

                }
                catch (Exception ex)
                {
                    // Any exception inside the transaction rolls it back and is rethrown; the
                    // finally then disposes the command and closes the connection.
                    if (oleTransaction != null)
                    {
                        oleTransaction.Rollback();
                    }
                    throw (ex);
                }
                finally
                {
                    // At this point _command still holds the name lookup command; the per-row
                    // commands are locals and are not disposed here.
                    _command.Dispose();
                    oleconn.Close();
                }
            }
            catch (OleDbException oleDBEx)
            {
                oleTransaction.Rollback();
                // OleDb errors that reach this outer handler are passed on as ApplicationException
                // carrying only the message.
                throw new ApplicationException(oleDBEx.Message);
            }
        }

        /// <summary>
        /// Gets project information as a dataset
        /// </summary>
        /// <param name="ProjectId">ID of the project, the details of which are required</param>
        /// <returns>Project info in Data Set</returns>
        public DataSet GetProjectInfo(int ProjectId)
        {
            DataSet dsProject = new DataSet();
            try
            {
                oleconn = Connection.GetConnection();
                // Returns the ProjectInfo row of one project in a DataSet whose single table gets
                // the adapter's default name; an unknown number yields an empty table.
                string strQuery = "select * from ProjectInfo where ProjectNo=" + ProjectId + ";";
                oleconn.Open();
                OleDbDataAdapter adptrProject = new OleDbDataAdapter(strQuery, oleconn);
                adptrProject.Fill(dsProject);
                // The connection is closed here and again in the finally; closing an already
                // closed OleDbConnection does nothing.
                oleconn.Close();
                return dsProject;
            }
            catch
            {
                throw;
            }
            finally
            {
                oleconn.Close();
                // Nulling the local in the finally does not affect the DataSet already chosen as
                // the return value.
                dsProject = null;
            }
        }

        /// <summary>
        /// The Attachement Data.
        /// </summary>
        /// <param name="ProjectId">The Project number of which the details are to be fetched.</param>
        /// <returns>The attachment data.</returns>
        public DataSet GetAttachment(int ProjectId)
        {
            DataSet dsAttachment = new DataSet();
            try
            {
                oleconn = Connection.GetConnection();
                // Loads every attachment row of the project; AddProjectInfo and UpdateProjectInfo
                // write these rows, one per attachment.
                string strQuery = "select * from Attachment where ProjectNum =" + ProjectId + "";
                oleconn.Open();
                OleDbDataAdapter adptrAttachment = new OleDbDataAdapter(strQuery, oleconn);
                adptrAttachment.Fill(dsAttachment);
                oleconn.Close();
                return dsAttachment;
            }
            catch
            {
                throw;
            }
            finally
            {
                oleconn.Close();
                dsAttachment = null;
            }
        }

        /// <summary>
        /// Gets the Value which is to be assigned of the new project number
        /// </summary>
        /// <returns>New project number</returns>
        public int GetNewProjectNum()
        {
            oleconn = Connection.GetConnection();
            // A local command that hides the _command field.
            OleDbCommand _command = new OleDbCommand();
            // The iif returns 0 when the table is empty, so the first project gets number 1;
            // otherwise it is the highest stored number plus one, e.g. 7 becomes 8. The number is
            // not reserved until AddProjectInfo inserts it.
            _command.CommandText = "SELECT iif(isnull(MAX(PROJECTNO)), 0, MAX(PROJECTNO)) FROM PROJECTINFO";
            _command.Connection = oleconn;
            oleconn.Open();
            int intProjectNum = Convert.ToInt32(_command.ExecuteScalar());
            intProjectNum = intProjectNum + 1;
            oleconn.Close();
            return intProjectNum;
        }

        /// <summary>
        /// Saves the Project Information to the data base.
        /// </summary>
        /// <param name="arr">The ProjectInfo to be saved.</param>
        /// <param name="arrAttach">The attachements</param>
        /// <returns>The result if the saving was successful or not.</returns>
        public int AddProjectInfo(System.Collections.ArrayList arr, System.Collections.ArrayList arrAttach)
        {
            oleconn = Connection.GetConnection();
            oleconn.Open();
            // The transaction begins before the values are read from arr, and both the project
            // insert and the attachment inserts are bound to it through _command.Transaction.
            OleDbTransaction myTran = oleconn.BeginTransaction();
            _command = oleconn.CreateCommand();
            _command.Connection = oleconn;
            _command.Transaction = myTran;

            //Project Number
            int intProjectNum = Convert.ToInt32(arr[0].ToString());
            //Project Name
            string strProjectName = arr[1].ToString();
            //Project Country
            string strProjectCountry = arr[2].ToString();
            //Project attention
            string strProjectAttention = arr[3].ToString();
            //Project Email Address
            string strProjectEmail = arr[4].ToString();
            //Project phone number
            string strProjectTel = arr[5].ToString();
            //Special Instructions.
            string strProjectSpline = arr[6].ToString();
            // ProjectNo is concatenated as a number and the six text values fill the "?"
            // placeholders; the parameters must be added in the same order as the column list,
            // since OleDb binds by position and not by name.
            string strQuery = "INSERT INTO ProjectInfo(ProjectNo, ProjectName, ProjectCountry, Attention, Email, Telephone, [Special Instruction]) VALUES(" +
                              intProjectNum + ",?,?,?,?,?,?)";
            try
            {
                _command.CommandText = strQuery;
                AddTextParameter(_command, "@ProjectName", strProjectName);
                AddTextParameter(_command, "@ProjectCountry", strProjectCountry);
                AddTextParameter(_command, "@Attention", strProjectAttention);
                AddTextParameter(_command, "@Email", strProjectEmail);
                AddTextParameter(_command, "@Telephone", strProjectTel);
                AddTextParameter(_command, "@SpecialInstruction", strProjectSpline);
                _command.ExecuteNonQuery();
                // The command object is reused for the attachment inserts, so its six parameters
                // are cleared first; otherwise they would be bound ahead of the attachment value.
                _command.Parameters.Clear();
                // One insert per entry of arrAttach, each value stored through ToString; an empty
                // list inserts only the project row.
                for (int i = 0; i < arrAttach.Count; i++)
                {
                    _command.CommandText = "INSERT INTO Attachment(projectnum,attachment)values(" + intProjectNum + ",?)";
                    AddTextParameter(_command, "@Attachment", arrAttach[i]);
                    _command.ExecuteNonQuery();
                    _command.Parameters.Clear();
                }
                // Commit happens only after the project row and every attachment have been
                // inserted.
                myTran.Commit();
            }
            catch (Exception ex)
            {
                // Any failure undoes the project row and all attachments together; the caller gets
                // an ApplicationException carrying only the message.
                myTran.Rollback();
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                if (oleconn != null)
                {
                    if (oleconn.State == ConnectionState.Open)
                    {
                        oleconn.Close();
                    }
                }
            }
            // Returns the project number taken from arr[0], not one generated by the database.
            return Convert.ToInt32(intProjectNum);
        }

        /// <summary>
        /// Updates the Project Information of an existing project.
        /// </summary>
        /// <param name="ProjNum">The project number to be updated</param>
        /// <param name="arr">The Project Information</param>
        /// <param name="arrAttach">The attachment added or removed.</param>
        public void UpdateProjectInfo(int ProjNum, System.Collections.ArrayList arr, System.Collections.ArrayList arrAttach)
        {
            oleconn = Connection.GetConnection();
            oleconn.Open();
            _command = oleconn.CreateCommand();
            _command.Connection = oleconn;
            // The transaction belongs to the connection opened just above, which is also the
            // connection stored in _command.
            OleDbTransaction myTran = oleconn.BeginTransaction();
            _command.Transaction = myTran;
            try
            {
                //Project Number
                arr[0].ToString();
                //Project Name
                string strProjectName = arr[1].ToString();
                //Project Country
                string strProjectCountry = arr[2].ToString();
                //Project attention
                string strProjectAttention = arr[3].ToString();
                //Project Email Address
                string strProjectEmail = arr[4].ToString();
                //Project phone number
                string strProjectTel = arr[5].ToString();
                //Special Instructions.
                string strProjectSpline = arr[6].ToString();
                //Removing the Attachment

                oleconn = Connection.GetConnection();
                // oleconn now refers to a second connection, opened here. _command still holds the
                // first connection and myTran, so every statement below runs on the first one. The
                // finally closes the first through _command.Connection and the second through
                // oleconn.
                oleconn.Open();
                // Attachments are deleted and then re-inserted from arrAttach, so after commit the
                // stored list equals arrAttach exactly; both steps run in the same transaction.
                _command.CommandText = "delete from Attachment where ProjectNum=" + ProjNum;
                _command.ExecuteNonQuery();
                // Updates the six text columns of one project; the parameters below must keep the
                // order of the "?" in this statement.
                _command.CommandText = "UPDATE ProjectInfo SET ProjectName = ?, " +
                                        "ProjectCountry = ?," +
                                        "Attention = ?, Email = ?, Telephone = ?, " +
                                        "[Special Instruction] = ? where ProjectNo=" + ProjNum;
                AddTextParameter(_command, "@ProjectName", strProjectName);
                AddTextParameter(_command, "@ProjectCountry", strProjectCountry);
                AddTextParameter(_command, "@Attention", strProjectAttention);
                AddTextParameter(_command, "@Email", strProjectEmail);
                AddTextParameter(_command, "@Telephone", strProjectTel);
                AddTextParameter(_command, "@SpecialInstruction", strProjectSpline);
                _command.ExecuteNonQuery();
                // Cleared so the attachment inserts bind only their own value.
                _command.Parameters.Clear();
                for (int i = 0; i < arrAttach.Count; i++)
                {
                    _command.CommandText = "Insert Into Attachment(ProjectNum,Attachment)Values(" + ProjNum + ",?)";
                    AddTextParameter(_command, "@Attachment", arrAttach[i]);
                    _command.ExecuteNonQuery();
                    _command.Parameters.Clear();
                }
                myTran.Commit();
            }
            catch (Exception ex)
            {
                // A failure undoes the attachment delete, the update and any inserts together.
                myTran.Rollback();
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                _command.Connection.Close();
                if (oleconn != null)
                {
                    if (oleconn.State == ConnectionState.Open)
                    {
                        oleconn.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Gets all project infos
        /// </summary>
        /// <returns>All project information</returns>
        public DataTable GetAllProjects()
        {
            DataTable dtProjInfo = new DataTable("ProjectInfo");
            try
            {
                oleconn = Connection.GetConnection();
                // Lists only number, name, city and email of every project; DeleteProject returns
                // this list after removing a row.
                string strQuery = "select ProjectNo,ProjectName,ProjectCity,Email from ProjectInfo";
                oleconn.Open();
                OleDbDataAdapter adptrProjInfo = new OleDbDataAdapter(strQuery, oleconn);
                adptrProjInfo.Fill(dtProjInfo);
                oleconn.Close();
                return dtProjInfo;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                // The returned table is disposed in the finally; DataTable.Dispose does not remove
                // rows or columns, so the caller still reads the data.
                dtProjInfo.Dispose();
                oleconn.Close();
            }
        }

        /// <summary>
        /// Gets the custom Ion Library given the type.
        /// </summary>
        /// <param name="Type">The library type. Type 2 leaves out the default libraries.</param>
        /// <returns>The custom ion libraries.</returns>
        public DataTable FillIonLibraryCombo(int Type)
        {
            string strQuery = string.Empty;

            try
            {
                DataTable dtIonLibrary = new DataTable("CustomIonLibrary");

                try
                {
                    oleconn = Connection.GetConnection();
                    // Type 2 leaves out the six built-in libraries by matching their names; any
                    // other value returns every library. Both lists are ordered by IonLibraryID. A
                    // built-in library renamed through UpdateCustomLibName would appear in the
                    // Type 2 list.
                    if (Type == 2)
                    {
                        strQuery = "select *  from CustomIonLibrary where Name not in ('Sea Water','Surface Water','Sweet Water','Sour Water','Brackish Water','Well Water') Order By IonLibraryID";
                    }
                    else
                    {
                        strQuery = "select *  from CustomIonLibrary Order By IonLibraryID";
                    }

                    oleconn.Open();
                    OleDbDataAdapter adptrIonLibrary = new OleDbDataAdapter(strQuery, oleconn);
                    adptrIonLibrary.Fill(dtIonLibrary);
                    oleconn.Close();
                    return dtIonLibrary;
                }
                catch (Exception ex)
                {
                    // The inner handler wraps the error in ApplicationException; the outer catch
                    // passes that on unchanged and the outer finally closes the connection a
                    // second time.
                    throw new ApplicationException(ex.Message);
                }
                finally
                {
                    dtIonLibrary.Dispose();
                    oleconn.Close();
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                oleconn.Close();
            }
        }

        /// <summary>
        /// Fills Water all the component of the water analysis
        /// </summary>
        /// <param name="projectNum"> Project number for which the water analysis is to be filled</param>
        /// <returns>Datatable which contains all the composition details</returns>
        public DataTable FillWaterAnalysisData(int projectNum)
        {
            // Local command that hides the _command field; it is reused for both queries below.
            OleDbCommand _command = new OleDbCommand();
            string strQuery;
            DataTable dtWaterAnalysis = new DataTable();
            oleconn = Connection.GetConnection();

            _command.CommandText = "select ProjectNum from Wateranalysis where projectnum =" + projectNum + "";
            _command.Connection = oleconn;
            oleconn.Open();

            // With CommandBehavior.CloseConnection, closing this reader also closes the
            // connection, which the else branch depends on.
            IDataReader rdr = _command.ExecuteReader(CommandBehavior.CloseConnection);

            // A row for the project means a water analysis was saved; without one the method
            // returns null rather than an empty table.
            if (rdr.Read())
            {
                int ProjectNum = System.Convert.ToInt32(rdr.GetValue(0));
                // The first connection is closed, which also ends the reader, before the detail
                // query runs on a second connection.
                oleconn.Close();

                try
                {
                    oleconn = Connection.GetConnection();
                    // Reads the eleven stored values of the project's analysis; the project number
                    // read back from the first query equals projectNum.
                    strQuery = "SELECT temprature,ph,tds,alkalinity,ionlibraryid,turbidity, sdi, fouling, Flux, Recovery, SaltPassage  from wateranalysis where projectnum=" + ProjectNum;
                    oleconn.Open();
                    _command.CommandText = strQuery;
                    if (oleconn.State == ConnectionState.Closed)
                        oleconn.Open();

                    _command.Connection = oleconn;
                    // DataTable.Load builds the columns from the reader's schema.
                    dtWaterAnalysis.Load(_command.ExecuteReader());
                    oleconn.Close();
                    return dtWaterAnalysis;
                }
                catch (Exception ex)
                {
                    throw new ApplicationException(ex.Message);
                }
                finally
                {
                    dtWaterAnalysis.Dispose();
                    oleconn.Close();
                }
            }
            else
            {
                rdr.Close();
                dtWaterAnalysis = null;
                // Callers get null, not an empty table, when the project has no water analysis
                // row.
                return dtWaterAnalysis;
            }
        }

        /// <summary>
        /// Fills the Ion Composition of the specified lirbrary
        /// </summary>
        /// <param name="ionLibrayId">Fills the Custom lirbrary composition.</param>
        /// <returns>Custom library ion composition</returns>
        public DataTable FillIonLibraryComposition(int ionLibrayId)
        {

            try
            {
                DataTable dtIonComposition = new DataTable("CustomLibraryComposition");

                try
                {
                    oleconn = Connection.GetConnection();
                    // Returns one library's composition with Symbol renamed Ion and uservalue
                    // renamed mg/l; unlike FillIonComposition it does not join name and symbol.
                    string strQuery = "SELECT IonId,IonName,Polarity,Symbol as Ion,deviation,DefaultValue ,uservalue as [mg/l] from CustomLibraryComposition where IonLibraryId=" + ionLibrayId + "";
                    oleconn.Open();
                    OleDbDataAdapter adptrIonComposition = new OleDbDataAdapter(strQuery, oleconn);
                    adptrIonComposition.Fill(dtIonComposition);
                    oleconn.Close();
                    return dtIonComposition;
                }
                catch (Exception ex)
                {
                    throw new ApplicationException(ex.Message);
                }
                finally
                {
                    dtIonComposition.Dispose();
                    oleconn.Close();
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                oleconn.Close();
            }
        }

        /// <summary>
        /// Depending on whether it is a new project or not, Ion Composition dtaa is filled up. 
        /// If isNew is true, Ion data after default customer data is filled else it is taken from database
        /// </summary>
        /// <param name="isNew">whether it is a new project</param>
        /// <param name="ionLibraryId">Ion Library Id</param>
        /// <returns>Datatable with ion composition</returns>
        public DataTable FillIonComposition(bool isNew, int projectNum, int ionLibraryId)
        {
            string strQuery = string.Empty;
            // Local command that hides the _command field.
            OleDbCommand _command = new OleDbCommand();
            DataTable dtIonCompByLibid = new DataTable();
            try
            {
                if (isNew)
                {
                    DataTable dt = new DataTable();
                    oleconn = Connection.GetConnection();
                    // New project: loads the given library's composition. The Ion column joins
                    // name and symbol as Name (Symbol), or gives just the name when the symbol is
                    // null or empty; SaveCustomLibrary, AddUpdateWAInfo and SaveMultipleFeedData
                    // split this format back apart. Rows are ordered by IonID.
                    strQuery = "SELECT IonId,IonName + iif(isnull(symbol) or symbol = '','',' (' + Symbol + ')') as [Ion], Polarity, deviation as [Charge], DefaultValue as [Mass], [mg/l], [meq/l], [ppm as CaCO3], molal from CustomLibraryComposition where IonLibraryId=" + ionLibraryId + " ORDER BY CustomLibraryComposition.IonID";
                    oleconn.Open();
                    _command.CommandText = strQuery;
                    _command.Connection = oleconn;
                    IDataReader rdr = _command.ExecuteReader();
                    dtIonCompByLibid.Load(rdr);
                    oleconn.Close();
                }
                else
                {
                    oleconn = Connection.GetConnection();
                    // Selects the constant 1 when the project has a water analysis row for this
                    // library. ExecuteScalar returns null when no row matches and
                    // Convert.ToInt32(null) is 0, so that case takes the else branch.
                    // AddUpdateWAInfo stores IonLibraryId 0, so a project saved there matches only
                    // when ionLibraryId is 0.
                    strQuery = "Select 1 from waterAnalysis where projectnum = " + projectNum + " and IonLibraryId=" + ionLibraryId;
                    _command.CommandText = strQuery;
                    _command.Connection = oleconn;
                    if (oleconn.State == ConnectionState.Closed)
                        oleconn.Open();


                    if (Convert.ToInt32(_command.ExecuteScalar()) == 1)
                    {
                        // Loads the composition stored for the project, found by joining
                        // WAIonComposition to the project's water analysis row on WAIonCompId.
                        strQuery = "SELECT IonId,IonName + iif(isnull(symbol) or symbol = '','',' (' + Symbol + ')') as [Ion],Polarity,deviation as [Charge], DefaultValue as [Mass], [mg/l], [meq/l], [ppm as CaCO3]  from WAIonComposition WC,wateranalysis WA where WC.WAIonCompId=WA.WAIonCompId and projectnum=" + projectNum + " order by ionid";
                        _command.CommandText = strQuery;
                        _command.Connection = oleconn;
                        IDataReader rdr = _command.ExecuteReader();
                        dtIonCompByLibid.Load(rdr);
                        oleconn.Close();
                    }
                    else
                    {
                            // Otherwise falls back to the composition of the default libraries
                            // (Default = 1), whatever ionLibraryId was passed.
                            strQuery = "select IonId,IonName + iif(isnull(symbol), '', ' (' + Symbol + ')') as [Ion],Polarity,deviation as [Charge], DefaultValue as [Mass], [mg/l], [meq/l], [ppm as CaCO3]  from  (CustomIonLibrary INNER JOIN CustomLibraryComposition ON CustomIonLibrary.IonLibraryID = CustomLibraryComposition.IonLibraryID) WHERE (CustomIonLibrary.[Default] = 1) ORDER BY CustomLibraryComposition.IonID";
                        _command.CommandText = strQuery;
                        dtIonCompByLibid.Load(_command.ExecuteReader());
                        oleconn.Close();
                    }
                }
                // Every branch returns the filled table; an error in any of them becomes an
                // ApplicationException.
                return dtIonCompByLibid;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                // Close is wrapped so that an error while closing cannot replace the result or the
                // exception already being thrown.
                try
                {
                    oleconn.Close();
                }
                catch { }
            }
        }

        /// <summary>
        /// Adds the Water Analysis information to the Database. 
        /// </summary>
        /// <param name="projectNum">The project number for which the Water Analysis is to be inserted.</param>
        /// <param name="isNew">Whether it is new project or not.</param>
        /// <param name="arrWater">The Water Analysis parameters arraylist</param>
        /// <param name="dtModifiedIOnComp">The modified Ion Composition data table</param>
        /// <param name="ionLibraryId">The ion library id which is to be used.</param>
        /// <returns>Whether the Water Analysis information is inserted or not.</returns>
        public bool AddUpdateWAInfo(int projectNum, bool isNew, System.Collections.ArrayList arrWater, DataTable dtModifiedIOnComp, int ionLibraryId)
        {
            string strIname = string.Empty;
            string strIsymbol = string.Empty;
            // Local command that hides the _command field; both branches below replace it with one
            // made from oleconn.
            OleDbCommand _command = new OleDbCommand();
            oleconn = Connection.GetConnection();
            oleconn.Open();
            OleDbTransaction myTran = oleconn.BeginTransaction();
            int intResult = 0;
            int intIonCompId = 0;
            bool blnStatus = false;
            string strQuery = string.Empty;


            try
            {
                // The id is fetched before the branches run. For a new project it is MAX + 1
                // across all analyses, and for an existing one it is that project's stored id. The
                // connection opened above is closed first, which ends its transaction. The helper
                // then opens and closes its own connection through the shared oleconn field.
                oleconn.Close();
                intIonCompId = GetWAIonCompID(isNew, projectNum);
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            try
            {
                if (isNew)
                {
                    _command = oleconn.CreateCommand();
                    _command.Connection = oleconn;
                    // The connection has to be opened again here, because GetWAIonCompID leaves
                    // the shared connection closed. The transaction begun
                    // before that call is replaced here.
                    oleconn.Open();
                    myTran = oleconn.BeginTransaction();
                    // Every statement of this branch, the analysis row and each ion row, runs
                    // under this transaction.
                    _command.Transaction = myTran;
                    // arrWater's twelve values go in order into Alkalinity, TDS, pH, Temprature,
                    // Turbidity, SDI, Fouling, Flux, Recovery, SaltPassage, Flow and Pressure.
                    // They are concatenated through ToString, so each must print as a numeric
                    // literal; IonLibraryId is stored as 0.
                    strQuery = "INSERT INTO WaterAnalysis(WAIonCompID, ProjectNum, Alkalinity,TDS,pH,Temprature,Turbidity,SDI,Fouling,Flux,Recovery,SaltPassage,Flow,Pressure,ionlibraryid)VALUES(" +
                                                        intIonCompId + "," + projectNum + "," + arrWater[0] + "," + arrWater[1] + "," +
                                                        arrWater[2] + "," + arrWater[3] + "," + arrWater[4] + "," + arrWater[5] + "," +
                                                        arrWater[6] + "," + arrWater[7] + "," + arrWater[8] + "," + arrWater[9] + "," +
                                                        arrWater[10] + "," + arrWater[11] + ", 0)";
                    _command.CommandText = strQuery;
                    intResult = _command.ExecuteNonQuery();
                    // No analysis row inserted: roll back and return false without touching the
                    // composition.
                    if (intResult == 0)
                    {
                        myTran.Rollback();
                        oleconn.Close();
                        return false;
                    }
                    intResult = 0;
                    blnStatus = true;

                    foreach (DataRow drIonComp in dtModifiedIOnComp.Rows)
                    {
                        // Splits the Name (Symbol) display text back into name and symbol, as
                        // SaveCustomLibrary does; a name without brackets is stored with a null
                        // symbol, which AddTextParameter turns into an empty string.
                        if (drIonComp[1].ToString().Contains("("))
                        {
                            strIname = drIonComp[1].ToString().Substring(0, drIonComp[1].ToString().IndexOf("(") - 1);
                            strIsymbol = drIonComp[1].ToString().Substring(drIonComp[1].ToString().IndexOf("(") + 1, drIonComp[1].ToString().IndexOf(")") - (drIonComp[1].ToString().IndexOf("(") + 1));
                        }
                        else
                        {
                            strIname = drIonComp[1].ToString();
                            strIsymbol = null;
                        }
                        // Charge, mass and the three concentrations are looked up by column name,
                        // matching the aliases FillIonComposition gives; each passes through
                        // Utilities.GetValue before being concatenated.
                        strQuery = "INSERT INTO WAIonComposition(WAIonCompID,IonID, IonName, Polarity, Symbol, Deviation, DefaultValue,[mg/l], [meq/l], [ppm as caco3]) VALUES(" +
                                                                   intIonCompId + "," + drIonComp["ionid"] + ",?,?,?," + Utilities.GetValue(drIonComp["Charge"]) + ", " +
                                                                   Utilities.GetValue(drIonComp["Mass"]) + "," + Utilities.GetValue(drIonComp["mg/l"]) + ", " + Utilities.GetValue(drIonComp["meq/l"]) + ", " +
                                                                   Utilities.GetValue(drIonComp["ppm as caco3"]) + ")";

                        _command.CommandText = strQuery;
                        AddTextParameter(_command, "@IonName", strIname);
                        AddTextParameter(_command, "@Polarity", drIonComp["Polarity"]);
                        AddTextParameter(_command, "@Symbol", strIsymbol);
                        intResult = _command.ExecuteNonQuery();
                        // The command is reused for every row, so its three parameters are cleared
                        // after each insert; otherwise the next row's values would be added after
                        // the old ones and the "?" would bind the old values.
                        _command.Parameters.Clear();
                        // One insert that affects no row ends the loop, and the rollback below
                        // removes the analysis row too.
                        if (intResult == 0)
                        {
                            blnStatus = false;
                            break;
                        }
                    }
                    if (blnStatus)
                    {
                        myTran.Commit();
                    }
                    else
                    {
                        myTran.Rollback();
                    }
                }
                else
                {
                    // Existing project: the same reopen and new transaction as in the new-project
                    // branch.
                    _command = oleconn.CreateCommand();
                    _command.Connection = oleconn;
                    oleconn.Open();
                    myTran = oleconn.BeginTransaction();
                    _command.Transaction = myTran;
                    // Updates the twelve values in place for the row matching both the project and
                    // the WAIonCompId fetched above; TDS alone passes through Utilities.GetValue,
                    // the others are concatenated as they are.
                    strQuery = "UPDATE WaterAnalysis SET Alkalinity =" + arrWater[0] + ", TDS =" + Utilities.GetValue(arrWater[1]) + ", pH =" + arrWater[2] + ", " +
                                                         "Temprature =" + arrWater[3] + ", Turbidity =" + arrWater[4] + ", SDI =" + arrWater[5] + ", Fouling =" + arrWater[6] + ", " +
                                                         "Flux =" + arrWater[7] + ", Recovery =" + arrWater[8] + ", SaltPassage =" + arrWater[9] + ", Flow =" + arrWater[10] + ", " +
                                                         "Pressure =" + arrWater[11] + ",IonLibraryId = 0 Where ProjectNum =" + projectNum + " and waIoncompId=" + intIonCompId;
                    _command.CommandText = strQuery;
                    intResult = _command.ExecuteNonQuery();
                    // No matching row: the transaction is rolled back and false returned; the
                    // finally closes the connection.
                    if (intResult == 0)
                    {
                        myTran.Rollback();
                        return false;
                    }
                    intResult = 0;
                    blnStatus = true;
                    // The old ion rows of this analysis are deleted and rewritten; the delete's
                    // count is not checked, so an analysis with no ion rows is still rewritten.
                    strQuery = "delete from WAIonComposition where waIoncompId=" + intIonCompId;
                    _command.CommandText = strQuery;
                    intResult = _command.ExecuteNonQuery();

                    intResult = 0;
                    blnStatus = true;
                    foreach (DataRow drIonComp in dtModifiedIOnComp.Rows)
                    {
                        if (drIonComp[1].ToString().Contains("("))
                        {
                            strIname = drIonComp[1].ToString().Substring(0, drIonComp[1].ToString().IndexOf("(") - 1);
                            strIsymbol = drIonComp[1].ToString().Substring(drIonComp[1].ToString().IndexOf("(") + 1, drIonComp[1].ToString().IndexOf(")") - (drIonComp[1].ToString().IndexOf("(") + 1));
                        }
                        else
                        {
                            strIname = drIonComp[1].ToString();
                            strIsymbol = null;
                        }
                        strQuery = "INSERT INTO WAIonComposition(WAIonCompID,IonID, IonName, Polarity, Symbol, Deviation, DefaultValue,[mg/l], [meq/l], [ppm as caco3]) VALUES(" +
                                                                   intIonCompId + "," + drIonComp["ionid"] + ",?,?,?," + Utilities.GetValue(drIonComp["Charge"]) + ", " +
                                                                   Utilities.GetValue(drIonComp["Mass"]) + "," + Utilities.GetValue(drIonComp["mg/l"]) + ", " + Utilities.GetValue(drIonComp["meq/l"]) + ", " +
                                                                   Utilities.GetValue(drIonComp["ppm as caco3"]) + ")";

                        _command.CommandText = strQuery;
                        AddTextParameter(_command, "@IonName", strIname);
                        AddTextParameter(_command, "@Polarity", drIonComp["Polarity"]);
                        AddTextParameter(_command, "@Symbol", strIsymbol);
                        intResult = _command.ExecuteNonQuery();
                        _command.Parameters.Clear();
                        if (intResult == 0)
                        {
                            blnStatus = false;
                            break;
                        }
                    }
                    if (blnStatus)
                    {
                        myTran.Commit();
                    }
                    else
                    {
                        myTran.Rollback();
                    }
                }
                // True only when the analysis row and every ion row were written and committed.
                return blnStatus;
            }
            catch (Exception ex)
            {
                // Errors roll back the branch's transaction and are rethrown; the finally disposes
                // the command and closes the connection.
                myTran.Rollback();
                throw (ex);
            }
            finally
            {
                _command.Dispose();
                oleconn.Close();
            }

        }

        /// <summary>
        /// Gets the Watr Analysis Ion Composition Identification number.
        /// </summary>
        /// <param name="isNew">Whether it is a new project</param>
        /// <param name="projectNum">The Project Number</param>
        /// <returns>The water analysis identification number</returns>
        private int GetWAIonCompID(bool isNew, int projectNum)
        {
            // Local command that hides the _command field.
            OleDbCommand _command;
            int intmaxID = 0;
            try
            {
                oleconn = Connection.GetConnection();
                _command = oleconn.CreateCommand();
                if (isNew)
                {
                    // The connection and command made above are replaced here; only the ones from
                    // this branch are used.
                    oleconn = Connection.GetConnection();
                    _command = oleconn.CreateCommand();
                    // For a new project the id is one above the highest stored WAIonCompID; iif
                    // turns an empty table into 0, so the first id is 1, and a highest id of 12
                    // gives 13.
                    _command.CommandText = "select iif(isnull(max(waioncompid)), 0, max(waioncompid)) from Wateranalysis ";
                    _command.Connection = oleconn;
                    oleconn.Open();
                    intmaxID = Convert.ToInt32(_command.ExecuteScalar()) + 1;
                }
                else
                {
                    // For an existing project, reads its stored id. ExecuteScalar returns null
                    // when the project has no row, and Convert.ToInt32(null) gives 0.
                    _command.CommandText = "select waioncompid from wateranalysis where projectnum=" + projectNum;
                    _command.Connection = oleconn;
                    oleconn.Open();
                    intmaxID = Convert.ToInt32(_command.ExecuteScalar());
                }
                return intmaxID;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                // Closes the connection held in oleconn but leaves it in the field, where
                // AddUpdateWAInfo picks it up.
                oleconn.Close();
            }
        }

        /// <summary>
        /// Updates the file path for the project.
        /// </summary>
        /// <param name="projectNum">The project number which is to be modified.</param>
        /// <param name="fileName">The file name</param>
        public void UpdateFilePath(int projectNum, string fileName)
        {
            oleconn = Connection.GetConnection();
            oleconn.Open();
            _command = oleconn.CreateCommand();
            _command.Connection = oleconn;
            string strFileName = fileName;
            // Stores the file name for one project through a "?" parameter; a project number that
            // matches no row changes nothing and raises no error.
            _command.CommandText = "update projectinfo set filename = ? where projectno = " + projectNum;
            AddTextParameter(_command, "@filename", strFileName);
            _command.ExecuteNonQuery();
            oleconn.Close();
        }

        /// <summary>
        /// Gets the File name of the project.
        /// </summary>
        /// <param name="projectNum">The project number.</param>
        /// <returns>The filename.</returns>
        public string GetFileName(int projectNum)
        {
            string strFileName = string.Empty;
            oleconn = Connection.GetConnection();
            oleconn.Open();
            _command = oleconn.CreateCommand();
            _command.Connection = oleconn;
            _command.CommandText = "select filename from projectinfo where projectno = " + projectNum;
            // ExecuteScalar returns null when no project has this number, so ToString then throws
            // NullReferenceException; a stored NULL file name comes back as DBNull and becomes an
            // empty string.
            strFileName = _command.ExecuteScalar().ToString();
            oleconn.Close();
            return strFileName;
        }

        /// <summary>
        /// Gets the multiple feed parameters.
        /// </summary>
        /// <returns>Datatable containg the multiple Feed parameters.</returns>
        public DataTable GetMultipleFeedComposition()
        {
            DataTable dtMFParams = new DataTable();
            oleconn = Connection.GetConnection();
            try
            {
                oleconn.Open();
                _command = oleconn.CreateCommand();
                _command.Connection = oleconn;
                // Builds the multiple-feed grid template: one row per IonLibrary ion with zeroed
                // double columns. The column order is 0 IonId, 1 Ion, 2 Polarity, 3 Charge, 4
                // Mass, then mg/l, meq/l, ppm as CaCO3 and molal for feed 1 (5 to 8), feed 2 (9 to
                // 12), feed 3 (13 to 16) and the total (17 to 20). SaveMultipleFeedData reads
                // these columns by index, so the order must not change. CDBL makes each zero
                // column a double rather than an integer.
                _command.CommandText = "SELECT IonId,IonName + iif(isnull(symbol) or symbol = '','',' (' + Symbol + ')') as [Ion], Polarity, deviation as [Charge], [Value] as [Mass], CDBL(0.0) as [mg/l_1], CDBL(0.0) as [meq/l_1], CDBL(0.0) as [ppm as CaCO3_1], CDBL(0.0) as [molal_1], CDBL(0.0) as [mg/l_2], CDBL(0.0) as [meq/l_2], CDBL(0.0) as [ppm as CaCO3_2], CDBL(0.0) as [molal_2], CDBL(0.0) as [mg/l_3], CDBL(0.0) as [meq/l_3], CDBL(0.0) as [ppm as CaCO3_3], CDBL(0.0) as [molal_3], CDBL(0.0) as [mg/l_total], CDBL(0.0) as [meq/l_total], CDBL(0.0) as [ppm as CaCO3_total], CDBL(0.0) as [molal_Total] from ionlibrary order by ionid";
                IDataReader rdr = _command.ExecuteReader();
                dtMFParams.Load(rdr);
                return dtMFParams;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                oleconn.Close();
            }
        }

        /// <summary>
        /// Gets the multiple feed parameters.
        /// </summary>
        /// <param name="projectNum">The project number for which the multiple feed is required.</param>
        /// <returns>Datatable containg the multiple Feed parameters.</returns>
        public DataTable GetMultipleFeedParams(int projectNum)
        {
            DataTable dtMFParams = new DataTable();
            try
            {
                oleconn = Connection.GetConnection();
                oleconn.Open();
                _command = oleconn.CreateCommand();
                _command.Connection = oleconn;
                // Reads the project's multiplefeed rows; SaveMultipleFeedData replaces them with a
                // single row each time it runs.
                _command.CommandText = "select * from multiplefeed  where projectNum = " + projectNum;
                IDataReader rdr = _command.ExecuteReader();
                dtMFParams.Load(rdr);
                return dtMFParams;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                oleconn.Close();
            }

        }

        /// <summary>
        /// Saves the Multiple Feed data including ionComposition
        /// </summary>
        /// <param name="projectNum">The project number for which multiple feed parameters are to be saved.</param>
        /// <param name="arrMultipleFeed">The multiple feed parameters data array.</param>
        /// <param name="ionComposition">Ion Composition for the Groups.</param>
        public void SaveMultipleFeedData(int projectNum, System.Collections.ArrayList arrMultipleFeed, DataTable ionComposition)
        {
            oleconn = Connection.GetConnection();
            oleconn.Open();
            _command = oleconn.CreateCommand();
            // Begun before any statement so that the first delete is already covered.
            OleDbTransaction myTran = oleconn.BeginTransaction();
            try
            {
                _command.Connection = oleconn;
                _command.Transaction = myTran;
                // The old feed row is removed first; the insert below writes a single new one.
                _command.CommandText = "delete from multipleFeed where projectnum = " + projectNum;
                _command.ExecuteNonQuery();
                // Reuses the project's existing WAIonCompID so its WAIonComposition rows keep
                // their id. ExecuteScalar gives null for a project with no analysis, which
                // Convert.ToInt32 turns into 0.
                _command.CommandText = "select waioncompid from WaterAnalysis where projectNum = " + projectNum;
                int intIonId = Convert.ToInt32(_command.ExecuteScalar());
                if (intIonId == 0)
                {
                    // With no id yet, takes one above the highest stored id, e.g. 12 becomes 13,
                    // the same rule GetWAIonCompID uses for a new project.
                    _command.CommandText = "select Max(waioncompid) from wateranalysis";
                    intIonId = Convert.ToInt32(_command.ExecuteScalar());
                    intIonId++;
                }
                // The project's water analysis row is deleted and replaced by the minimal row
                // inserted below, so the other analysis columns saved by AddUpdateWAInfo are not
                // kept.
                _command.CommandText = "delete from wateranalysis where projectNum = " + projectNum;
                _command.ExecuteNonQuery();
                // arrMultipleFeed's fifteen values go in order into IonLibraryID1 to 3 (indexes 0
                // to 2), feed1 to 3 and feedTotal (3 to 6), ph1 to 3 and phTotal (7 to 10), and
                // temprature1 to 3 and tempratureTotal (11 to 14). All are concatenated and must
                // print as numeric literals.
                _command.CommandText = "insert into multiplefeed (projectnum,IonLibraryID1,IonLibraryID2,IonLibraryID3,feed1,feed2,feed3,feedTotal,ph1,ph2,ph3,phTotal,temprature1,temprature2,temprature3,tempratureTotal) values (" +
                    projectNum + ", " +
                    arrMultipleFeed[0] + ", " +
                    arrMultipleFeed[1] + ", " +
                    arrMultipleFeed[2] + ", " +
                    arrMultipleFeed[3] + "," +
                    arrMultipleFeed[4] + ", " +
                    arrMultipleFeed[5] + ", " +
                    arrMultipleFeed[6] + ", " +
                    arrMultipleFeed[7] + ", " +
                    arrMultipleFeed[8] + ", " +
                    arrMultipleFeed[9] + ", " +
                    arrMultipleFeed[10] + ", " +
                    arrMultipleFeed[11] + ", " +
                    arrMultipleFeed[12] + ", " +
                    arrMultipleFeed[13] + ", " +
                    arrMultipleFeed[14] + ")";
                _command.ExecuteNonQuery();
                // The new analysis row stores pH and temperature from indexes 10 and 14, which are
                // phTotal and tempratureTotal in the insert above.
                _command.CommandText = "insert into waterAnalysis (projectnum, waioncompid, ph, temprature) values (" + projectNum + ", " + intIonId + ", " + arrMultipleFeed[10] + ", " + arrMultipleFeed[14] + ")";
                _command.ExecuteNonQuery();

                // Both composition tables of the project are emptied before the loop writes them
                // again from ionComposition.
                _command.CommandText = "delete from mfioncomposition where projectnum = " + projectNum;
                _command.ExecuteNonQuery();
                _command.CommandText = "delete from WAIonComposition where waioncompid = " + intIonId;
                _command.ExecuteNonQuery();
                foreach (DataRow drIon in ionComposition.Rows)
                {
                    // No column list, so the values must follow the column order of
                    // mfioncomposition: project, ion id, then grid columns 5 to 16, which in the
                    // layout of GetMultipleFeedComposition are the four unit columns of feeds 1, 2
                    // and 3.
                    _command.CommandText = "insert into mfioncomposition values (" + projectNum + ", " + drIon["ionid"] + ", " +
                        Utilities.GetValue(drIon[5]) + ", " + Utilities.GetValue(drIon[6]) + ", " + Utilities.GetValue(drIon[7]) + ", " + Utilities.GetValue(drIon[8]) + ", " +
                        Utilities.GetValue(drIon[9]) + ", " + Utilities.GetValue(drIon[10]) + ", " + Utilities.GetValue(drIon[11]) + ", " + Utilities.GetValue(drIon[12]) + ", " +
                        Utilities.GetValue(drIon[13]) + ", " + Utilities.GetValue(drIon[14]) + ", " + Utilities.GetValue(drIon[15]) + ", " + Utilities.GetValue(drIon[16]) + ")";
                    _command.ExecuteNonQuery();
                    string strIname, strIsymbol;
                    // Same Name (Symbol) split as in SaveCustomLibrary, applied to the grid's Ion
                    // column.
                    if (drIon[1].ToString().Contains("("))
                    {
                        strIname = drIon[1].ToString().Substring(0, drIon[1].ToString().IndexOf("(") - 1);
                        strIsymbol = drIon[1].ToString().Substring(drIon[1].ToString().IndexOf("(") + 1, drIon[1].ToString().IndexOf(")") - (drIon[1].ToString().IndexOf("(") + 1));
                    }
                    else
                    {
                        strIname = drIon[1].ToString();
                        strIsymbol = null;
                    }

                    // The blended composition saves the grid's charge and mass from columns 3 and
                    // 4, and takes its mg/l, meq/l and ppm values from columns 17 to 19. It relies
                    // on the WAIonComposition column order.
                    _command.CommandText = "insert into WAIonComposition values (" + intIonId + ", " +
                                                                                      drIon[0] + ", ?, ?, ?, " +
                                                                                      Utilities.GetValue(drIon[3]) + ", " +
                                                                                      Utilities.GetValue(drIon[4]) + ", " +
                                                                                      Utilities.GetValue(drIon[17]) + ", " +
                                                                                      Utilities.GetValue(drIon[18]) + ", " +
                                                                                      Utilities.GetValue(drIon[19]) + ")";
                    AddTextParameter(_command, "@IonName", strIname);
                    // Polarity is read here by index, column 2 of the grid, while the other save
                    // methods read it by name.
                    AddTextParameter(_command, "@Polarity", drIon[2]);
                    AddTextParameter(_command, "@Symbol", strIsymbol);

                    _command.ExecuteNonQuery();
                    // Cleared so that the next row's three values are the only ones bound.
                    _command.Parameters.Clear();
                }
                // Every delete and insert above commits or rolls back together.
                myTran.Commit();
            }
            catch (Exception ex)
            {
                myTran.Rollback();
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                oleconn.Close();
            }
        }

        /// <summary>
        /// Gets the RO Machine Data.
        /// </summary>
        /// <returns>Datatable containg the RO Machine Data from the database.</returns>
        public DataTable GetROMachineData()
        {
            DataTable dtROMachine = new DataTable();
            try
            {

                oleconn = Connection.GetConnection();
                _command = oleconn.CreateCommand();
                oleconn.Open();
                _command.Connection = oleconn;
                // Loads every ROMachine row; the finally closes the connection only if it reports
                // Open.
                _command.CommandText = "select * from ROMachine";
                IDataReader rdr = _command.ExecuteReader();
                dtROMachine.Load(rdr);
                return dtROMachine;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                if (oleconn != null)
                {
                    if (oleconn.State == ConnectionState.Open)
                        oleconn.Close();

                }
            }
        }

        /// <summary>
        /// Gets the Dosing Chemicals data.
        /// </summary>
        /// <returns>Datatable containg the Dosing Chemical data from the database.</returns>
        public DataTable GetDosingChemcicals()
        {
            DataTable dtDosingChemicals = new DataTable();
            try
            {

                oleconn = Connection.GetConnection();
                _command = oleconn.CreateCommand();
                oleconn.Open();
                _command.Connection = oleconn;
                // Four columns of every chemical, ordered by id; GetChemicalMolWeight reads the
                // same Mass column for a single chemical.
                _command.CommandText = "select chemicalId,type, chemicalname, Mass from Chemicals order by chemicalid";
                IDataReader rdr = _command.ExecuteReader();
                dtDosingChemicals.Load(rdr);
                return dtDosingChemicals;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                if (oleconn != null)
                {
                    if (oleconn.State == ConnectionState.Open)
                        oleconn.Close();
                }
            }
        }

        /// <summary>
        /// Gets the elements categorywise.
        /// </summary>
        /// <param name="catgegory">The category in which Elements are needed.</param>
        /// <returns>The Elements</returns>
        public DataTable GetElements(int catgegory)
        {
            DataTable dtElements = new DataTable();
            try
            {
                oleconn = Connection.GetConnection();
                _command = oleconn.CreateCommand();
                _command.Connection = oleconn;
                oleconn.Open();
                // Category 100 selects the LoadAllElement stored query, which takes only the
                // obsolete flag; any other category goes to LoadElements with the category first.
                if (catgegory == 100)
                {
                    _command.CommandType = CommandType.StoredProcedure;
                    _command.CommandText = "LoadAllElement";
                    // Globals.ShowObsoleteElements is passed as -1 for true and 0 for false, the
                    // values Access uses for Yes and No.
                    _command.Parameters.Add(new OleDbParameter("ShowObsolete", Globals.ShowObsoleteElements ? -1 : 0));
                }
                else
                {
                    _command.CommandType = CommandType.StoredProcedure;
                    _command.CommandText = "LoadElements";
                    // OleDb binds stored-query parameters by position, so Category must be added
                    // before ShowObsolete.
                    _command.Parameters.Add(new OleDbParameter("Category", catgegory));
                    _command.Parameters.Add(new OleDbParameter("ShowObsolete", Globals.ShowObsoleteElements ? -1 : 0));
                }

                IDataReader rdr = _command.ExecuteReader();
                dtElements.Load(rdr);
                return dtElements;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                if (oleconn != null)
                {
                    if (oleconn.State == ConnectionState.Open)
                    {
                        oleconn.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Gets the Chemical molweight for the given chemical id.
        /// </summary>
        /// <param name="chemicalID">The Chemical Id</param>
        /// <returns>The mol weight of the material</returns>
        public float GetChemicalMolWeight(int chemicalID)
        {
            float chemMolWeight = 0;
            oleconn = Connection.GetConnection();
            _command = oleconn.CreateCommand();
            oleconn.Open();
            _command.Connection = oleconn;
            try
            {
                _command.CommandText = "select mass from chemicals where chemicalid = " + chemicalID;
                // Convert.ToSingle(null) is 0, so an unknown chemical id yields a molecular weight
                // of 0 rather than an error.
                chemMolWeight = Convert.ToSingle(_command.ExecuteScalar());
                return chemMolWeight;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                if (oleconn != null)
                {
                    if (oleconn.State == ConnectionState.Open)
                    {
                        oleconn.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Gets the IP Diffusion data.
        /// </summary>
        /// <returns> Datatable containg the Diffusion Parameter.</returns>
        public DataTable GetIPDiffusion()
        {
            DataTable dtIPDiffusion = new DataTable();
            try
            {
                oleconn = Connection.GetConnection();
                _command = oleconn.CreateCommand();
                oleconn.Open();
                _command.Connection = oleconn;

                // Returns every IP_Diffusion row, unfiltered and in the order the database gives.
                _command.CommandText = "select * from IP_Diffusion";
              
                IDataReader rdr = _command.ExecuteReader();
                dtIPDiffusion.Load(rdr);
                return dtIPDiffusion;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                if (oleconn != null)
                {
                    if (oleconn.State == ConnectionState.Open)
                        oleconn.Close();
                }
            }
        }

        /// <summary>
        /// Gets the B-Value from the Data base.
        /// </summary>
        /// <returns>Datatable containing the B value and its constrait</returns>
        public DataTable GetIPBValue()
        {
            DataTable dtbValue = new DataTable();
            try
            {
                oleconn = Connection.GetConnection();
                _command = oleconn.CreateCommand();
                oleconn.Open();
                _command.Connection = oleconn;

                   // Returns every IP_BValue row, unfiltered and in the order the database gives.
                   _command.CommandText = "select * from IP_BValue";
                IDataReader rdr = _command.ExecuteReader();
                dtbValue.Load(rdr);
                return dtbValue;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                if (oleconn != null)
                {
                    if (oleconn.State == ConnectionState.Open)
                        oleconn.Close();

                }
            }
        }

        /// <summary>
        /// Gets the lon library details with concatinating Name, Symbol.
        /// </summary>
        /// <returns>DataTable containing the Ion LIbrary.</returns>
        public DataTable GetIonLibrary()
        {
            DataTable dtIonLibrary = new DataTable();
            try
            {
                oleconn = Connection.GetConnection();
                _command = oleconn.CreateCommand();
                _command.Connection = oleconn;
                oleconn.Open();
                // The full ion library in the same layout as FillIonComposition's rows, with the
                // Ion column joined as Name (Symbol) and Value renamed Mass; ordered by IonID.
                _command.CommandText = "SELECT IonId,IonName + iif(isnull(symbol) or symbol = '','',' (' + Symbol + ')') as [Ion], Polarity, deviation as [Charge], Value as [Mass], [mg/l], [meq/l], [ppm as CaCO3], molal from IonLibrary ORDER BY IonID";
                IDataReader rdr = _command.ExecuteReader();
                dtIonLibrary.Load(rdr);
                return dtIonLibrary;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                if (oleconn != null)
                {
                    if (oleconn.State == ConnectionState.Open)
                        oleconn.Close();
                }
            }
        }

        /// <summary>
        /// Gets the Unit values for converting form one unit to another.
        /// </summary>
        /// <returns>The UnitDatatable.</returns>
        public DataTable GetUnitData()
        {
            DataTable dtUnits = new DataTable("Units");
            try
            {
                oleconn = Connection.GetConnection();
                oleconn.Open();
                _command = oleconn.CreateCommand();
                // CreateCommand binds the command to the open connection, so no Connection
                // assignment is needed. Returns the multiplier and constant of every sub-unit;
                // GetUoMConversionParams reads the same pair for a single one.
                _command.CommandText = "select unitid, subunitID, symbol, multiplier, constant from unitdetail";
                IDataReader rdr = _command.ExecuteReader();
                dtUnits.Load(rdr);
                return dtUnits;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                if (oleconn != null)
                {
                    if (oleconn.State == ConnectionState.Open)
                    {
                        oleconn.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Gets the EDI data
        /// </summary>
        /// <returns>The Table which contains the EDI data from the database.</returns>
        public DataTable GetEDIData()
        {
            DataTable dtEDI = new DataTable();
            try
            {
                oleconn = Connection.GetConnection();
                oleconn.Open();
                _command = oleconn.CreateCommand();
                // Sorted by EDIID, then ParamType, then ParamID, so each EDI unit's rows come
                // together in a fixed order.
                _command.CommandText = "select * from EDI order by EDIID, ParamType, ParamID";
                IDataReader rdr = _command.ExecuteReader();
                dtEDI.Load(rdr);
                return dtEDI;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                if (oleconn != null)
                {
                    if (oleconn.State == ConnectionState.Open)
                        oleconn.Close();
                }
            }
        }

        /// <summary>
        /// Deletes the project and returns all the projects in the system.
        /// </summary>
        /// <param name="projectNum">The Project number which is to be deleted.</param>
        /// <returns>Data Table containing all the projects after deleting the project number.</returns>
        public DataTable DeleteProject(int projectNum)
        {
            DataTable dtprojects = new DataTable();
            try
            {
                oleconn = Connection.GetConnection();
                oleconn.Open();
                _command = oleconn.CreateCommand();
                // Access's "delete *" form; only the ProjectInfo row is removed, and this method
                // leaves the project's attachment, water analysis and feed rows as they are.
                _command.CommandText = "delete * from projectinfo where projectno = " + projectNum;
                _command.ExecuteNonQuery();
                // Closed before GetAllProjects, which replaces oleconn with its own connection and
                // closes that one.
                oleconn.Close();
                // The returned list already lacks the deleted project.
                dtprojects = GetAllProjects();
                return dtprojects;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                if (oleconn != null)
                {
                    if (oleconn.State == ConnectionState.Open)
                    {
                        oleconn.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Gets the Antiscalants.
        /// </summary>
        /// <returns>The Data Table containg the Antiscalants that the Water Flow Uses.</returns>
        public DataTable GetAntiscalants()
        {
            DataTable dtAntiscalants = new DataTable();
            try
            {
                oleconn = Connection.GetConnection();
                _command = oleconn.CreateCommand();
                oleconn.Open();
                _command.Connection = oleconn;
                // Returns every Antiscalants row without filtering or ordering.
                _command.CommandText = "select * from Antiscalants";
                IDataReader rdr = _command.ExecuteReader();
                dtAntiscalants.Load(rdr);
                return dtAntiscalants;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                if (oleconn != null)
                {
                    if (oleconn.State == ConnectionState.Open)
                        oleconn.Close();
                }
            }
        }

        /// <summary>
        /// Gets the Anion 
        /// </summary>
        /// <returns>Datatable containing the Anions.</returns>
        public DataTable GetAnIon()
        {
            DataTable dtAn = new DataTable();
            try
            {
                oleconn = Connection.GetConnection();
                _command = oleconn.CreateCommand();
                oleconn.Open();
                _command.Connection = oleconn;

                // Every anion row, ordered by ID.
                _command.CommandText = "select * from AnIon Order by ID";
                IDataReader rdr = _command.ExecuteReader();
                dtAn.Load(rdr);
                return dtAn;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                if (oleconn != null)
                {
                    if (oleconn.State == ConnectionState.Open)
                        oleconn.Close();
                }
            }
        }

        /// <summary>
        /// Gets the Cations 
        /// </summary>
        /// <returns>Datatable containing the Cations.</returns>
        public DataTable GetCatIon()
        {
            DataTable dtCat = new DataTable();
            try
            {
                oleconn = Connection.GetConnection();
                _command = oleconn.CreateCommand();
                oleconn.Open();
                _command.Connection = oleconn;
                
                // Every cation row, ordered by ID.
                _command.CommandText = "select * from CatIon Order by ID";
                IDataReader rdr = _command.ExecuteReader();
                dtCat.Load(rdr);
                return dtCat;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                if (oleconn != null)
                {
                    if (oleconn.State == ConnectionState.Open)
                        oleconn.Close();
                }
            }
        }

        /// <summary>
        /// Gets the Neutral ions 
        /// </summary>
        /// <returns>Datatable containing the Neutral ions.</returns>
        public DataTable GetNeutralIon()
        {
            DataTable dtNeutral = new DataTable();
            try
            {
                oleconn = Connection.GetConnection();
                _command = oleconn.CreateCommand();
                oleconn.Open();
                _command.Connection = oleconn;
                // Unlike the other ion lookups here, Neutral is read without an ORDER BY.
                _command.CommandText = "select * from Neutral";
                IDataReader rdr = _command.ExecuteReader();
                dtNeutral.Load(rdr);
                return dtNeutral;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                if (oleconn != null)
                {
                    if (oleconn.State == ConnectionState.Open)
                        oleconn.Close();
                }
            }
        }

        /// <summary>
        /// Gets the NeutralIonH 
        /// </summary>
        /// <returns>Datatable containing the NeutralIonH.</returns>
        public DataTable GetNeutralIonH()
        {
            DataTable dtNeutralH = new DataTable();
            try
            {
                oleconn = Connection.GetConnection();
                _command = oleconn.CreateCommand();
                oleconn.Open();
                _command.Connection = oleconn;
                // Every NeutralIonH row, ordered by ID.
                _command.CommandText = "select * from NeutralIonH Order by ID";
                IDataReader rdr = _command.ExecuteReader();
                dtNeutralH.Load(rdr);
                return dtNeutralH;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                if (oleconn != null)
                {
                    if (oleconn.State == ConnectionState.Open)
                        oleconn.Close();
                }
            }
        }

        /// <summary>
        /// Gets the NeutralIonOH 
        /// </summary>
        /// <returns>Datatable containing the NeutralIonOH.</returns>
        public DataTable GetNeutralIonOH()
        {
            DataTable dtNeutralOH = new DataTable();
            try
            {
                oleconn = Connection.GetConnection();
                _command = oleconn.CreateCommand();
                oleconn.Open();
                _command.Connection = oleconn;
                // Every NeutralIonOH row, ordered by ID.
                _command.CommandText = "select * from NeutralIonOH Order by ID";
                IDataReader rdr = _command.ExecuteReader();
                dtNeutralOH.Load(rdr);
                return dtNeutralOH;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                if (oleconn != null)
                {
                    if (oleconn.State == ConnectionState.Open)
                        oleconn.Close();
                }
            }
        }


        /// <summary>
        /// Gets the Molal value for a given ion computed in the table value.
        /// </summary>
        /// <param name="formulae">The formulae valid for the ion </param>
        /// <param name="Molal">The Molal value of the complete solution.</param>
        /// <param name="H">The shift in pH.</param>
        /// <param name="Ksp1">Ksp1 of the Ion</param>
        /// <param name="Ksp2">Ksp2 of the Ion</param>
        /// <param name="Ksp3">Ksp3 of the Ion</param>
        /// <returns>The created value from the Stored transaction.</returns>
        public float MolalValue(string formulae, float Molal, float H, float Ksp1, float Ksp2, float Ksp3)
        {
            try
            {
                oleconn = Connection.GetConnection();
                _command = oleconn.CreateCommand();
                oleconn.Open();
                _command.Connection = oleconn;
                // formulae names the stored query to run, so the caller chooses the formula by
                // name. The five values are bound by position in the order molal, H, KSP1, KSP2,
                // KSP3, whatever names the query gives them.
                _command.CommandText = formulae;
                _command.CommandType = CommandType.StoredProcedure;
                _command.Parameters.AddRange(new object[]{
                                                                new OleDbParameter("molal",Molal),
                                                                new OleDbParameter("H",H),
                                                                new OleDbParameter("KSP1",Ksp1),
                                                                new OleDbParameter("KSP2",Ksp2),
                                                                new OleDbParameter("KSP3",Ksp3)
                                                            });

                // The single scalar result passes through Utilities.GetValue before it is returned
                // as a float.
                float retValue = Utilities.GetValue(_command.ExecuteScalar());
                return retValue;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                if (oleconn != null)
                {
                    if (oleconn.State == ConnectionState.Open)
                        oleconn.Close();
                }
            }
        }

      

        /// <summary>
        /// Gets the Work Excchanger Models.
        /// </summary>
        /// <returns>Datatable containing the Work Exchanger models.</returns>
        public DataTable GetWorkExchModels()
        {
            DataTable dtModelName = new DataTable();
            try
            {
                oleconn = Connection.GetConnection();
                _command = oleconn.CreateCommand();
                oleconn.Open();
                _command.Connection = oleconn;
                // Returns every WorkExchModels row without filtering or ordering.
                _command.CommandText = "select * from WorkExchModels";
                IDataReader rdr = _command.ExecuteReader();
                dtModelName.Load(rdr);
                return dtModelName;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                if (oleconn != null)
                {
                    if (oleconn.State == ConnectionState.Open)
                        oleconn.Close();
                }
            }
        }

        /// <summary>
        /// Check Password for Membrane Types
        /// </summary>
        /// <param name="pwd">password to be checked</param>
        /// <returns>The display type for the password, or -1 if the password is not valid</returns>        
        public int CheckMembranePwd(string pwd)
        {
            int withPressurerecovery = 0;
            try
            {
                oleconn = Connection.GetConnection();
                oleconn.Open();
                _command = oleconn.CreateCommand();
                // The desc column is compared with the given text through a "?" parameter.
                _command.CommandText = "select display_type from display_type where desc = ?";
                AddTextParameter(_command, "@desc", pwd);
                IDataReader rdr = _command.ExecuteReader();
                // Set to -1 before reading, so no match returns -1; a match returns the
                // display_type of the first matching row.
                withPressurerecovery = -1;
                if (rdr.Read())
                {
                    withPressurerecovery = Convert.ToInt32(rdr.GetValue(0));
                }
                // The reader is closed before the finally closes the connection.
                rdr.Close();
                return withPressurerecovery;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                if (oleconn != null)
                {
                    if (oleconn.State == ConnectionState.Open)
                        oleconn.Close();
                }
            }
        }

        /// <summary>
        /// Loads every membtypes row; the command gets its connection from CreateCommand, and
        /// errors are wrapped in ApplicationException.
        /// </summary>
        public DataTable GetMembraneTypes()
        {
            DataTable dtMemTypes = new DataTable();
            try
            {
                oleconn = Connection.GetConnection();
                oleconn.Open();
                _command = oleconn.CreateCommand();
                _command.CommandText = "select * from membtypes";
                dtMemTypes.Load(_command.ExecuteReader());
                return dtMemTypes;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                if (oleconn != null)
                {
                    if (oleconn.State == ConnectionState.Open)
                        oleconn.Close();
                }
            }
        }
        #region Molal and EDI composition
        /// <summary>
        /// Added to bind recalculated molal balance
        /// </summary>
        /// <returns>Datatable containing the ion library molal data.</returns>
        public DataTable GetIonLibraryMolal()
        {
            DataTable dtIonLibraryMolal = new DataTable();
            try
            {
                oleconn = Connection.GetConnection();
                _command = oleconn.CreateCommand();
                _command.Connection = oleconn;
                oleconn.Open();
                // The columns are listed by name, so any IonLibraryMolal column not named here is
                // not returned; rows are ordered by IonID.
                _command.CommandText = "SELECT IonId, Polarity, Symbol, Charge, Mass, molal, [meq/l], [ppm as CaCO3], ISmolal, ChargeBalance, molalAfterDose, ChargeBalanceAfterDose, ISMolalAfterDose,KSP, K0, ActivityCoef, Bi0, Bi1, Ci, isMainIon, BaseIonID, BaseCharge, BaseMass, [BaseMg/l], [BaseMeq/l], [BasePPM as CaCO3], BaseMolal, [AfterDoseMeq/l], [AfterDosePPM as CaCO3] from IonLibraryMolal ORDER BY IonID";
                IDataReader rdr = _command.ExecuteReader();
                dtIonLibraryMolal.Load(rdr);
                return dtIonLibraryMolal;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                if (oleconn != null)
                {
                    if (oleconn.State == ConnectionState.Open)
                        oleconn.Close();
                }
            }
        }

        /// <summary>
        /// This method is used to fill the ion composition of the specified library for EDI.
        /// </summary>
        /// <param name="ionLibraryId">IONLIBRARY ID For Which Fill the Ion Composition.</param>
        /// <returns>Returns DataTable Which Contains the Composition of the specified Library.</returns>
        public DataTable FillIonCompositionEDI(int ionLibraryId)
        {
            string strQuery = string.Empty;
            OleDbCommand _command = new OleDbCommand();
            DataTable dtIonCompByLibid = new DataTable();
            try
            {
                DataTable dt = new DataTable();
                oleconn = Connection.GetConnection();
                // Same library rows and Name (Symbol) column as the new-project case of
                // FillIonComposition, but with only the four concentration columns, without
                // polarity, charge or mass.
                strQuery = "SELECT IonId, IonName + iif(isnull(symbol) or symbol = '','',' (' + Symbol + ')') as [Ion], [mg/l], [meq/l], [ppm as CaCO3], molal from CustomLibraryComposition where IonLibraryId=" + ionLibraryId + " ORDER BY CustomLibraryComposition.IonID";
                oleconn.Open();
                _command.CommandText = strQuery;
                _command.Connection = oleconn;
                IDataReader rdr = _command.ExecuteReader();
                dtIonCompByLibid.Load(rdr);
                oleconn.Close();
                return dtIonCompByLibid;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                try
                {
                    // Close is wrapped, as in FillIonComposition, so a closing error cannot
                    // replace the result or a pending exception.
                    oleconn.Close();
                }
                catch { }
            }
        }
        #endregion

        #region Energy recovery devices
        /// <summary>
        /// Method to get Work Exch Data 
        /// </summary>
        /// <returns>Returns Work Exch Data</returns>
        public DataView GetWorkExchangerData()
        {

            DataTable dtWorkEchh = new DataTable();
            try
            {
                oleconn = Connection.GetConnection();
                oleconn.Open();
                _command = oleconn.CreateCommand();
                // Rows are sorted by the query; the DataView below has no Sort, so it keeps that
                // order.
                _command.CommandText = "select * from WorkExchanger order by WorkExchID, ParamType, ParamID";
                IDataReader rdr = _command.ExecuteReader();
                dtWorkEchh.Load(rdr);

                // The view is built over the table just loaded, which nothing else references.
                DataView dvWorkEch = new DataView(dtWorkEchh);
                return dvWorkEch;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                if (oleconn != null)
                {
                    if (oleconn.State == ConnectionState.Open)
                        oleconn.Close();
                }
            }
        }

        /// <summary>
        /// Method to get Pressure Exch Data 
        /// </summary>
        /// <returns>Returns Pressure Exch Data</returns>
        public DataView GetPressureExchangerData()
        {
            DataTable dtPressExch = new DataTable();
            try
            {
                oleconn = Connection.GetConnection();
                oleconn.Open();
                _command = oleconn.CreateCommand();
                // Sorted by PressExchID, then ParamType, then ParamID, and returned as a DataView
                // that keeps that order.
                _command.CommandText = "select * from PressureExchanger order by PressExchID, ParamType, ParamID";
                IDataReader rdr = _command.ExecuteReader();
                dtPressExch.Load(rdr);

                DataView dvPressureExch = new DataView(dtPressExch);
                return dvPressureExch;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                if (oleconn != null)
                {
                    if (oleconn.State == ConnectionState.Open)
                        oleconn.Close();
                }
            }
        }

        /// <summary>
        /// Method to get Pelton Wheel Data 
        /// </summary>
        /// <returns>Returns Pelton Wheel Data</returns>
        public DataView GetPeltonWheelData()
        {
            DataTable dtPelton = new DataTable();
            try
            {
                oleconn = Connection.GetConnection();
                oleconn.Open();
                _command = oleconn.CreateCommand();
                // Sorted by PeltonID, then ParamType, then ParamID, and returned as a DataView
                // that keeps that order.
                _command.CommandText = "select * from PeltonWheel order by PeltonID, ParamType, ParamID";
                IDataReader rdr = _command.ExecuteReader();
                dtPelton.Load(rdr);

                DataView dvPelton = new DataView(dtPelton);
                return dvPelton;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                if (oleconn != null)
                {
                    if (oleconn.State == ConnectionState.Open)
                        oleconn.Close();
                }
            }
        }
        #endregion
        /// <summary>
        /// Updates the customized ion library name
        /// </summary>
        /// <param name="newFileName">The new Ion Library name</param>
        /// <param name="oldFileName">The  old Ion library name</param>
        public void UpdateCustomLibName(string newFileName, string oldFileName)
        {
            oleconn = Connection.GetConnection();
            oleconn.Open();
            _command = oleconn.CreateCommand();
            _command.Connection = oleconn;
            // The new name fills the first "?" and the old name the second, so the order of the
            // two AddTextParameter calls matters. Every library whose Name equals oldFileName
            // exactly, without trimming, is renamed.
            _command.CommandText = "update customIonLibrary set Name = ? where Name = ?";
            AddTextParameter(_command, "@NewName", newFileName);
            AddTextParameter(_command, "@OldName", oldFileName);
            _command.ExecuteNonQuery();
            oleconn.Close();
        }

        /// <summary>
        /// Deletes the Custom ION Library added by the user depending on the library name
        /// </summary>
        /// <param name="LibraryName">The name of the library to be deleted</param>
        /// <returns>boolean value depending on the deletion successful or not</returns>
        public bool DeleteCustomLibrary(string LibraryName)
        {
            bool blnSuccess = false;
            int intResult = 0;
            try
            {
                oleconn = Connection.GetConnection();
                oleconn.Open();

                // Finds the library id by trimmed name before the transaction begins.
                string strIonLibId = "SELECT IonLibraryId from customIonLibrary where Name = ?";
                _command = new OleDbCommand(strIonLibId, oleconn);
                AddTextParameter(_command, "@Name", LibraryName.Trim());
                string strIonLibResult = Convert.ToString(_command.ExecuteScalar());
                oleTransaction = oleconn.BeginTransaction();


                try
                {
                    //Delete the details from customLibraryComposition table first.
                    string strDeleteCust = "Delete from CustomLibraryComposition where IonLibraryId=" + strIonLibResult.ToString();
                    // Compositions are deleted first; deleting no rows rolls back and returns
                    // false, so a library without composition rows stays in customIonLibrary.
                    intResult = new OleDbCommand(strDeleteCust, oleconn, oleTransaction).ExecuteNonQuery();
                    if (intResult == 0)
                    {
                        oleTransaction.Rollback();
                        return false;
                    }


                    intResult = 0;
                    blnSuccess = true;

                    //Then delete the library name from customIonLibrary table

                    string strDeleteLib = "Delete from customIonLibrary where IonLibraryId=" + strIonLibResult.ToString();
                    // The header row is deleted last, under the same transaction, once its
                    // composition rows are gone.
                    intResult = new OleDbCommand(strDeleteLib, oleconn, oleTransaction).ExecuteNonQuery();
                    if (intResult == 0)
                    {
                        // If no header row was deleted, the composition delete above is rolled
                        // back too.
                        blnSuccess = false;
                    }

                    if (blnSuccess)
                    {
                        oleTransaction.Commit();
                    }
                    else
                    {
                        oleTransaction.Rollback();
                    }
                    return blnSuccess;
                }
                catch (Exception ex)
                {
                    // Errors roll back both deletes and are rethrown; OleDb errors then reach the
                    // outer handler and become ApplicationException.
                    oleTransaction.Rollback();
                    throw (ex);
                }
                finally
                {
                    // _command is the lookup command here; the two delete commands are created
                    // inline.
                    _command.Dispose();
                    oleconn.Close();
                }
            }
            catch (OleDbException oleDBEx)
            {
                throw new ApplicationException(oleDBEx.Message);
            }
        }
        #region Cartridge filters and database version
        /// <summary>
        /// Loads every CF row ordered by CF_ID. Errors are rethrown as caught rather than wrapped
        /// in ApplicationException, and the finally disposes the command and closes the connection.
        /// </summary>
        public DataTable GetCartridgeFilters()
        {
            DataTable dtCartridgeFilters = new DataTable();
            try
            {
                oleconn = Connection.GetConnection();
                oleconn.Open();
                _command = oleconn.CreateCommand();
                _command.CommandText = "select * from CF order by CF_ID";
                IDataReader rdr = _command.ExecuteReader();
                dtCartridgeFilters.Load(rdr);
                return dtCartridgeFilters;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                _command.Dispose();
                oleconn.Close();
            }

        }

        /// <summary>
        /// Method to get Database Version from Access DB
        /// </summary>
        /// <returns>Returns version and Date in string</returns>
        public string GetDBVersion()
        {
            try
            {
                oleconn = Connection.GetConnection();
                oleconn.Open();
                _command = oleconn.CreateCommand();
                // The subquery picks the highest Version, and the outer query returns the row or
                // rows holding that value.
                _command.CommandText = "SELECT Version, DateOfChange FROM Version WHERE Version = (SELECT     MAX(Version) FROM Version)";
                IDataReader rdr = _command.ExecuteReader();
                string strDBVersion = string.Empty;
                while (rdr.Read())
                {
                    // Builds the version number, a hyphen and the short date in the current
                    // culture; GetDouble and GetDateTime need the columns to be Double and Date.
                    // If several rows share the top version, the last one read wins; an empty
                    // table gives an empty string.
                    strDBVersion = rdr.GetDouble(0).ToString() + "-" + rdr.GetDateTime(1).ToShortDateString();
                }
                return strDBVersion;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                _command.Dispose();
                oleconn.Close();
            }
        }
        #endregion

        /// <summary>
        /// Adds a text value to the command as a positional parameter; a missing value is passed as an empty string.
        /// </summary>
        /// <param name="command">The command which gets the parameter.</param>
        /// <param name="name">The parameter name.</param>
        /// <param name="value">The value of the parameter.</param>
        private static void AddTextParameter(OleDbCommand command, string name, object value)
        {
            // OleDb ignores the name for "?" placeholders, so the order of calls decides which
            // placeholder each value fills. Values are stored through ToString, so a DataRow cell
            // holding DBNull also becomes an empty string.
            command.Parameters.AddWithValue(name, value == null ? string.Empty : value.ToString());
        }
    }
}
