/*
 * Keeps the program's interface labels and status messages in a single DataTable row and stores
 * them as XML in a language folder under the working directory. The constructor builds 35 string
 * columns and puts the table in a DataSet. It then loads the file, or creates and saves an English
 * default row when the file is missing, and selects the first row as the current row held in
 * newRow. The typed properties read and write that current row by column name, and changes reach
 * disk only when writeXML is called. CheckDB lets a caller recover after the constructor selected
 * no row, by adding, selecting and saving the defaults.
 */
using System;
using System.Data;
namespace IxsaNex
{
    /// <summary>
    /// Holds the interface labels and status messages as one row of a DataTable, persisted as
    /// ./language/DI_LANGUAGE.xml relative to the working directory.
    /// </summary>
    public class DB
    {

        /// <summary>
        /// The only table in ds. Rows pile up here from ReadXml, initdefault and InsertRow, and
        /// this class never removes any.
        /// </summary>
        private DataTable tableK;
        /// <summary>
        /// Its name, IXSANEX, is written as the root element of the XML file, with one
        /// IXSANEX_LANGUAGE child element per row.
        /// </summary>
        private DataSet ds;
        /// <summary>
        /// The current row, shared by initdefault, InitView, every property and CheckDB. It stays
        /// null until one of the first two sets it, and CheckDB takes null as the sign that no row
        /// was loaded. allElement and InsertRow declare their own newRow, which hides this field.
        /// </summary>
        private DataRow newRow;
        /// <summary>
        /// It ends with a slash because it is joined to m_FileName by plain concatenation. Being
        /// relative, it resolves against the working directory at the moment of each call.
        /// </summary>
        String path = @"./language/";
        String m_FileName = "DI_LANGUAGE.xml";

        /// <summary>
        /// Constructing an instance does file I/O and may create the language folder and the XML
        /// file. Read and write errors do not escape, so a caller learns of a failure only through
        /// CheckDB or a getter that throws.
        /// </summary>
        public DB()
        {

            // Column names must match the element names in the XML file and the names used in
            // initdefault, InsertRow, allElement and the properties. Renaming one here breaks
            // reading that value from existing files.
            tableK = new DataTable("IXSANEX_LANGUAGE");
            // Type.GetType("System.String") yields the string type, so every cell is either a
            // string or DBNull.
            tableK.Columns.Add("DI_labelCamTop", Type.GetType("System.String"));
            tableK.Columns.Add("DI_labelSelectCam", Type.GetType("System.String"));
            tableK.Columns.Add("DI_labelCameraParameter", Type.GetType("System.String"));
            tableK.Columns.Add("DI_labelOutputpath", Type.GetType("System.String"));
            tableK.Columns.Add("DI_buttonSelect", Type.GetType("System.String"));
            tableK.Columns.Add("DI_labelSettings", Type.GetType("System.String"));
            tableK.Columns.Add("DI_labelTimer", Type.GetType("System.String"));
            tableK.Columns.Add("DI_checkBoxAutoStart", Type.GetType("System.String"));
            tableK.Columns.Add("DI_checkBoxStartMinimized", Type.GetType("System.String"));
            tableK.Columns.Add("DI_labelStatus", Type.GetType("System.String"));
            tableK.Columns.Add("DI_buttonAbout", Type.GetType("System.String"));
            tableK.Columns.Add("DI_buttonSaveSettings", Type.GetType("System.String"));
            tableK.Columns.Add("DI_buttonMinimize", Type.GetType("System.String"));
            tableK.Columns.Add("DI_buttonStop", Type.GetType("System.String"));
            tableK.Columns.Add("DI_buttonStart", Type.GetType("System.String"));
            tableK.Columns.Add("DI_labelCamBottom", Type.GetType("System.String"));
            tableK.Columns.Add("DI_Quit", Type.GetType("System.String"));
            // DI_MSG1 to DI_MSG18 take positions 17 to 34 in InsertRow and allElement, so DI_MSGn
            // sits at index n + 16; for example DI_MSG5 is s[21].
            tableK.Columns.Add("DI_MSG1", Type.GetType("System.String"));
            tableK.Columns.Add("DI_MSG2", Type.GetType("System.String"));
            tableK.Columns.Add("DI_MSG3", Type.GetType("System.String"));
            tableK.Columns.Add("DI_MSG4", Type.GetType("System.String"));
            tableK.Columns.Add("DI_MSG5", Type.GetType("System.String"));
            tableK.Columns.Add("DI_MSG6", Type.GetType("System.String"));
            tableK.Columns.Add("DI_MSG7", Type.GetType("System.String"));
            tableK.Columns.Add("DI_MSG8", Type.GetType("System.String"));
            tableK.Columns.Add("DI_MSG9", Type.GetType("System.String"));
            tableK.Columns.Add("DI_MSG10", Type.GetType("System.String"));
            tableK.Columns.Add("DI_MSG11", Type.GetType("System.String"));
            tableK.Columns.Add("DI_MSG12", Type.GetType("System.String"));
            tableK.Columns.Add("DI_MSG13", Type.GetType("System.String"));
            tableK.Columns.Add("DI_MSG14", Type.GetType("System.String"));
            tableK.Columns.Add("DI_MSG15", Type.GetType("System.String"));
            tableK.Columns.Add("DI_MSG16", Type.GetType("System.String"));
            tableK.Columns.Add("DI_MSG17", Type.GetType("System.String"));
            // A new column also needs a line in initdefault, InsertRow and allElement, a larger
            // array in allElement, and a property. Without a default value, rows built by
            // initdefault leave it DBNull.
            tableK.Columns.Add("DI_MSG18", Type.GetType("System.String"));
            // The table has to be inside the DataSet before readXML, because ReadXml and WriteXml
            // work on the DataSet.
            ds = new DataSet("IXSANEX");
            // Set before the table is added. A table with no locale of its own takes the DataSet's
            // culture for string comparison and sorting, such as in Select filters.
            ds.Locale = new System.Globalization.CultureInfo("de-DE");
            ds.Tables.Add(tableK);
            // Load first, then select. InitView picks the current row from whatever readXML left
            // in the table.
            readXML();
            // When readXML took the default branch, the table held only the new default row, so
            // InitView selects that same row again. When the read failed, it finds no rows and
            // newRow stays null.
            InitView();

        }
        /// <summary>
        /// Writes every row of the DataSet, not just the current one. Setter changes reach disk
        /// only through this call.
        /// </summary>
        public void writeXML()
        {
            try
            {
                // WriteXml replaces the whole file, and cells holding DBNull are left out of the
                // written row. The language folder must already exist, which readXML and CheckDB
                // make sure of before they call this.
                ds.WriteXml(path + m_FileName);
            }
            catch (Exception)
            {
                // A failed write is reported only on the console, and the caller is not told.
                Console.WriteLine("WriteXml failed!");
            }
        }

        /// <summary>
        /// An existing file is read as is. A missing file is replaced by English defaults, which
        /// are then written out.
        /// </summary>
        public void readXML()
        {
            // Any exception from the read, the folder creation or the default write is swallowed
            // here. The table may then be empty, so InitView prints a message, newRow stays null,
            // and every getter throws until CheckDB adds defaults.
            try
            {
                // A file that exists but holds malformed XML makes ReadXml throw, and that ends in
                // the empty catch below.
                if (System.IO.File.Exists(path + m_FileName))
                {
                    // The table has no primary key, so the file's rows are appended to any rows
                    // already present. In the constructor the table is still empty. A second
                    // readXML on the same instance adds the file's rows again, and InitView would
                    // still pick the first row.
                    ds.ReadXml(path + m_FileName);
                }
                else
                {
                    // The directory is created first so that the following write has somewhere to
                    // go.
                    if (!System.IO.Directory.Exists(path))
                    {
                        System.IO.Directory.CreateDirectory(path);
                    }
                    // initdefault also sets the current row, so the properties work even before
                    // InitView runs.
                    initdefault();
                    // Saving the defaults right away means the next start finds the file and takes
                    // the ReadXml branch instead of building defaults again.
                    writeXML();
                }
            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// Adds one row of English defaults and makes it the current row through the newRow field.
        /// Errors are swallowed.
        /// </summary>
        private void initdefault()
        {
            // If any step throws, the catch hides it, and newRow may already point to the new row
            // even though that row was never added to the table.
            try
            {

                // NewRow gives a detached row with this table's columns, all DBNull until set. It
                // counts as part of the table only after Rows.Add below.
                newRow = tableK.NewRow();
                // Every column gets a value here, so a default row never hits the DBNull cast in
                // allElement or the getters.
                newRow["DI_labelCamTop"] = "Camera TOP";
                newRow["DI_labelSelectCam"] = "Selected camera";
                newRow["DI_labelCameraParameter"] = "Camera Parameter";
                newRow["DI_labelOutputpath"] = "Output path";
                newRow["DI_buttonSelect"] = "Select";
                newRow["DI_labelSettings"] = "Settings";
                newRow["DI_labelTimer"] = "Timer [msec]";
                newRow["DI_checkBoxAutoStart"] = "Autostart";
                newRow["DI_checkBoxStartMinimized"] = "Start minimized";
                newRow["DI_labelStatus"] = "Status";
                newRow["DI_buttonAbout"] = "About";
                newRow["DI_buttonSaveSettings"] = "Save Settings";
                newRow["DI_buttonMinimize"] = "Minimize";
                newRow["DI_buttonStop"] = "Stop";
                newRow["DI_buttonStart"] = "Start";
                newRow["DI_labelCamBottom"] = "Camera BOTTOM";
                newRow["DI_Quit"] = "Quit";
                // DI_MSG1 to DI_MSG3 hold plain status texts, and DI_MSG4 to DI_MSG18 hold error
                // texts that each start with "Error:".
                newRow["DI_MSG1"] = "Running";
                newRow["DI_MSG2"] = "Stopped";
                newRow["DI_MSG3"] = "setting is saved";
                newRow["DI_MSG4"] = "Error: Could not connect to the camera TOP";
                newRow["DI_MSG5"] = "Error: Camera initialisation error to the camera TOP";
                newRow["DI_MSG6"] = "Error: Could not connect to the camera BOTTOM";
                newRow["DI_MSG7"] = "Error: Camera initialisation error to the camera Bottom";
                newRow["DI_MSG8"] = "Error: Camera parameter for camera TOP missing";
                newRow["DI_MSG9"] = "Error: Camera parameter for camera BOTTOM missing";
                newRow["DI_MSG10"] = "Error: Cameras not started";
                newRow["DI_MSG11"] = "Error: false camera ID for camera TOP";
                // DI_MSG12 repeats the default of DI_MSG4, and DI_MSG14 repeats that of DI_MSG6.
                // They are still separate columns, so changing one in the file leaves the other as
                // it was.
                newRow["DI_MSG12"] = "Error: Could not connect to the camera TOP";
                newRow["DI_MSG13"] = "Error: false camera ID for the camera BOTTOM";
                newRow["DI_MSG14"] = "Error: Could not connect to the camera BOTTOM";
                newRow["DI_MSG15"] = "Error: setting not saved";
                newRow["DI_MSG16"] = "Error: Setting File is corrupted";
                newRow["DI_MSG17"] = "Error: Timer number not conform";
                newRow["DI_MSG18"] = "Error: XML File is corrupted";

                // Each call appends another row. InitView and the file keep earlier rows, and
                // InitView selects only the first.
                tableK.Rows.Add(newRow);
            }
            catch
            {

            }

        }



        // Insert Row 
        public void InsertRow(params string[] s)
        {
            // This local hides the field, so the inserted row does not become the current row the
            // properties use.
            DataRow newRow;
            // The row stays detached until Rows.Add at the end, so an exception from a short array
            // leaves the table unchanged.
            newRow = tableK.NewRow();
            // Expects at least 34 strings, in the order allElement returns them, so
            // InsertRow(allElement(row)) copies a row. Fewer than 34 strings throw
            // IndexOutOfRangeException, a null array throws NullReferenceException, and strings
            // after index 34 are ignored.
            newRow["DI_labelCamTop"] = s[0];
            newRow["DI_labelSelectCam"] = s[1];
            newRow["DI_labelCameraParameter"] = s[2];
            newRow["DI_labelOutputpath"] = s[3];
            newRow["DI_buttonSelect"] = s[4];
            newRow["DI_labelSettings"] = s[5];
            newRow["DI_labelTimer"] = s[6];
            newRow["DI_checkBoxAutoStart"] = s[7];
            newRow["DI_checkBoxStartMinimized"] = s[8];
            newRow["DI_labelStatus"] = s[9];
            newRow["DI_buttonAbout"] = s[10];
            newRow["DI_buttonSaveSettings"] = s[11];
            newRow["DI_buttonMinimize"] = s[12];
            newRow["DI_buttonStop"] = s[13];
            newRow["DI_buttonStart"] = s[14];
            // This column takes index 15, right after DI_buttonStart, even though its property is
            // declared second.
            newRow["DI_labelCamBottom"] = s[15];
            newRow["DI_Quit"] = s[16];
            newRow["DI_MSG1"] = s[17];
            newRow["DI_MSG2"] = s[18];
            newRow["DI_MSG3"] = s[19];
            newRow["DI_MSG4"] = s[20];
            newRow["DI_MSG5"] = s[21];
            newRow["DI_MSG6"] = s[22];
            newRow["DI_MSG7"] = s[23];
            newRow["DI_MSG8"] = s[24];
            newRow["DI_MSG9"] = s[25];
            newRow["DI_MSG10"] = s[26];
            newRow["DI_MSG11"] = s[27];
            newRow["DI_MSG12"] = s[28];
            newRow["DI_MSG13"] = s[29];
            newRow["DI_MSG14"] = s[30];
            newRow["DI_MSG15"] = s[31];
            newRow["DI_MSG16"] = s[32];
            newRow["DI_MSG17"] = s[33];
            // With exactly 34 strings, DI_MSG18 gets the same text as DI_MSG17.
            newRow["DI_MSG18"] = s.Length > 34 ? s[34] : s[33];
            // Adding a row does not change the current row. InitView still returns rows[0], so
            // this row becomes current only if the table was empty before it was added. It reaches
            // the file only on the next writeXML.
            tableK.Rows.Add(newRow);
        }

        /// <summary>
        /// Makes the first row of the table the current row. With no rows, newRow keeps its
        /// previous value, which is null after a failed read.
        /// </summary>
        public void InitView()
        {
            // Select() with no filter returns all rows, in the order they were added, since the
            // table has no primary key. For a file that was read, that is the order of its row
            // elements.
            DataRow[] rows = tableK.Select();
            if (rows.Length == 0)
            {
                // This is only printed and nothing is thrown. Callers see the empty state through
                // CheckDB returning true or through a getter throwing.
                Console.WriteLine("DB is empty");
                return;
            }

            // With several rows, for example one from the file and one added by InsertRow, the
            // first row wins, and the later rows are only kept and saved.
            newRow = rows[0];
        }



        /// <summary>
        /// Returns the 35 values in the same index order that InsertRow takes. A cell that is
        /// DBNull, such as a column absent from the XML file, makes its string cast throw
        /// InvalidCastException.
        /// </summary>
        private string[] allElement(DataRow newRow)
        {
            // Sized for the 35 columns, and the indices must match those in InsertRow.
            string[] fields = new string[35];

            // newRow here is the parameter, which hides the field, so this reads the row that was
            // passed in rather than the current row.
            fields[0] = (string)newRow["DI_labelCamTop"];
            fields[1] = (string)newRow["DI_labelSelectCam"];
            fields[2] = (string)newRow["DI_labelCameraParameter"];
            fields[3] = (string)newRow["DI_labelOutputpath"];
            fields[4] = (string)newRow["DI_buttonSelect"];
            fields[5] = (string)newRow["DI_labelSettings"];
            fields[6] = (string)newRow["DI_labelTimer"];
            fields[7] = (string)newRow["DI_checkBoxAutoStart"];
            fields[8] = (string)newRow["DI_checkBoxStartMinimized"];
            fields[9] = (string)newRow["DI_labelStatus"];
            fields[10] = (string)newRow["DI_buttonAbout"];
            fields[11] = (string)newRow["DI_buttonSaveSettings"];
            fields[12] = (string)newRow["DI_buttonMinimize"];
            fields[13] = (string)newRow["DI_buttonStop"];
            fields[14] = (string)newRow["DI_buttonStart"];
            fields[15] = (string)newRow["DI_labelCamBottom"];
            fields[16] = (string)newRow["DI_Quit"];
            fields[17] = (string)newRow["DI_MSG1"];
            fields[18] = (string)newRow["DI_MSG2"];
            fields[19] = (string)newRow["DI_MSG3"];
            fields[20] = (string)newRow["DI_MSG4"];
            fields[21] = (string)newRow["DI_MSG5"];
            fields[22] = (string)newRow["DI_MSG6"];
            fields[23] = (string)newRow["DI_MSG7"];
            fields[24] = (string)newRow["DI_MSG8"];
            fields[25] = (string)newRow["DI_MSG9"];
            fields[26] = (string)newRow["DI_MSG10"];
            fields[27] = (string)newRow["DI_MSG11"];
            fields[28] = (string)newRow["DI_MSG12"];
            fields[29] = (string)newRow["DI_MSG13"];
            fields[30] = (string)newRow["DI_MSG14"];
            fields[31] = (string)newRow["DI_MSG15"];
            fields[32] = (string)newRow["DI_MSG16"];
            fields[33] = (string)newRow["DI_MSG17"];
            // Index 34 is the last slot, which is why the array has 35 entries.
            fields[34] = (string)newRow["DI_MSG18"];

            return fields;
        }

        // Get and set individual fields of a row
        public string DI_labelCamTop
        {
            // Every getter throws NullReferenceException while no row is selected. A DBNull cell
            // throws InvalidCastException instead.
            get
            {
                if (newRow == null)
                {
                    throw new NullReferenceException();
                }
                return (string)newRow["DI_labelCamTop"];
            }
            // Every setter changes only the in-memory row. It throws NullReferenceException when
            // no row is selected, and it is not saved until writeXML runs.
            set
            {
                newRow["DI_labelCamTop"] = value;
            }
        }
        /// <summary>
        /// Access is by column name, so the order in which these properties are declared does not
        /// matter. Only InsertRow and allElement depend on column positions.
        /// </summary>
        public string DI_labelCamBottom
        {
            get
            {
                if (newRow == null)
                {
                    throw new NullReferenceException();
                }
                return (string)newRow["DI_labelCamBottom"];
            }
            set
            {
                newRow["DI_labelCamBottom"] = value;
            }
        }
        public string DI_labelSelectCam
        {
            get
            {
                if (newRow == null)
                {
                    throw new NullReferenceException();
                }
                return (string)newRow["DI_labelSelectCam"];
            }
            set
            {
                newRow["DI_labelSelectCam"] = value;
            }
        }
        public string DI_labelCameraParameter
        {
            get
            {
                if (newRow == null)
                {
                    throw new NullReferenceException();
                }
                return (string)newRow["DI_labelCameraParameter"];
            }
            set
            {
                newRow["DI_labelCameraParameter"] = value;
            }
        }
        public string DI_labelOutputpath
        {
            get
            {
                if (newRow == null)
                {
                    throw new NullReferenceException();
                }
                return (string)newRow["DI_labelOutputpath"];
            }
            set
            {
                newRow["DI_labelOutputpath"] = value;
            }
        }
        public string DI_buttonSelect
        {
            get
            {
                if (newRow == null)
                {
                    throw new NullReferenceException();
                }
                return (string)newRow["DI_buttonSelect"];
            }
            set
            {
                newRow["DI_buttonSelect"] = value;
            }
        }
        public string DI_labelSettings
        {
            get
            {
                if (newRow == null)
                {
                    throw new NullReferenceException();
                }
                return (string)newRow["DI_labelSettings"];
            }
            set
            {
                newRow["DI_labelSettings"] = value;
            }
        }
        public string DI_labelTimer
        {
            get
            {
                if (newRow == null)
                {
                    throw new NullReferenceException();
                }
                return (string)newRow["DI_labelTimer"];
            }
            set
            {
                newRow["DI_labelTimer"] = value;
            }
        }
        public string DI_checkBoxAutoStart
        {
            get
            {
                if (newRow == null)
                {
                    throw new NullReferenceException();
                }
                return (string)newRow["DI_checkBoxAutoStart"];
            }
            set
            {
                newRow["DI_checkBoxAutoStart"] = value;
            }
        }
        public string DI_checkBoxStartMinimized
        {
            get
            {
                if (newRow == null)
                {
                    throw new NullReferenceException();
                }
                return (string)newRow["DI_checkBoxStartMinimized"];
            }
            set
            {
                newRow["DI_checkBoxStartMinimized"] = value;
            }
        }
        public string DI_labelStatus
        {
            get
            {
                if (newRow == null)
                {
                    throw new NullReferenceException();
                }
                return (string)newRow["DI_labelStatus"];
            }
            set
            {
                newRow["DI_labelStatus"] = value;
            }
        }
        public string DI_buttonAbout
        {
            get
            {
                if (newRow == null)
                {
                    throw new NullReferenceException();
                }
                return (string)newRow["DI_buttonAbout"];
            }
            set
            {
                newRow["DI_buttonAbout"] = value;
            }
        }
        public string DI_buttonSaveSettings
        {
            get
            {
                if (newRow == null)
                {
                    throw new NullReferenceException();
                }
                return (string)newRow["DI_buttonSaveSettings"];
            }
            set
            {
                newRow["DI_buttonSaveSettings"] = value;
            }
        }
        public string DI_buttonMinimize
        {
            get
            {
                if (newRow == null)
                {
                    throw new NullReferenceException();
                }
                return (string)newRow["DI_buttonMinimize"];
            }
            set
            {
                newRow["DI_buttonMinimize"] = value;
            }
        }
        public string DI_buttonStop
        {
            get
            {
                if (newRow == null)
                {
                    throw new NullReferenceException();
                }
                return (string)newRow["DI_buttonStop"];
            }
            set
            {
                newRow["DI_buttonStop"] = value;
            }
        }
        public string DI_buttonStart
        {
            get
            {
                if (newRow == null)
                {
                    throw new NullReferenceException();
                }
                return (string)newRow["DI_buttonStart"];
            }
            set
            {
                newRow["DI_buttonStart"] = value;
            }
        }
        /// <summary>
        /// DI_Quit sits at index 16 in InsertRow and allElement, the last label column before the
        /// messages.
        /// </summary>
        public string DI_Quit
        {
            get
            {
                if (newRow == null)
                {
                    throw new NullReferenceException();
                }
                return (string)newRow["DI_Quit"];
            }
            set
            {
                newRow["DI_Quit"] = value;
            }
        }
        /// <summary>
        /// From here on, each property maps to the numbered message column of the same name.
        /// DI_MSG1 and DI_MSG2 default to the running and stopped texts.
        /// </summary>
        public string DI_MSG1
        {
            get
            {
                if (newRow == null)
                {
                    throw new NullReferenceException();
                }
                return (string)newRow["DI_MSG1"];
            }
            set
            {
                newRow["DI_MSG1"] = value;
            }
        }
        public string DI_MSG2
        {
            get
            {
                if (newRow == null)
                {
                    throw new NullReferenceException();
                }
                return (string)newRow["DI_MSG2"];
            }
            set
            {
                newRow["DI_MSG2"] = value;
            }
        }
        public string DI_MSG3
        {
            get
            {
                if (newRow == null)
                {
                    throw new NullReferenceException();
                }
                return (string)newRow["DI_MSG3"];
            }
            set
            {
                newRow["DI_MSG3"] = value;
            }
        }
        public string DI_MSG4
        {
            get
            {
                if (newRow == null)
                {
                    throw new NullReferenceException();
                }
                return (string)newRow["DI_MSG4"];
            }
            set
            {
                newRow["DI_MSG4"] = value;
            }
        }
        public string DI_MSG5
        {
            get
            {
                if (newRow == null)
                {
                    throw new NullReferenceException();
                }
                return (string)newRow["DI_MSG5"];
            }
            set
            {
                newRow["DI_MSG5"] = value;
            }
        }
        public string DI_MSG6
        {
            get
            {
                if (newRow == null)
                {
                    throw new NullReferenceException();
                }
                return (string)newRow["DI_MSG6"];
            }
            set
            {
                newRow["DI_MSG6"] = value;
            }
        }
        public string DI_MSG7
        {
            get
            {
                if (newRow == null)
                {
                    throw new NullReferenceException();
                }
                return (string)newRow["DI_MSG7"];
            }
            set
            {
                newRow["DI_MSG7"] = value;
            }
        }
        public string DI_MSG8
        {
            get
            {
                if (newRow == null)
                {
                    throw new NullReferenceException();
                }
                return (string)newRow["DI_MSG8"];
            }
            set
            {
                newRow["DI_MSG8"] = value;
            }
        }
        public string DI_MSG9
        {
            get
            {
                if (newRow == null)
                {
                    throw new NullReferenceException();
                }
                return (string)newRow["DI_MSG9"];
            }
            set
            {
                newRow["DI_MSG9"] = value;
            }
        }
        public string DI_MSG10
        {
            get
            {
                if (newRow == null)
                {
                    throw new NullReferenceException();
                }
                return (string)newRow["DI_MSG10"];
            }
            set
            {
                newRow["DI_MSG10"] = value;
            }
        }
        public string DI_MSG11
        {
            get
            {
                if (newRow == null)
                {
                    throw new NullReferenceException();
                }
                return (string)newRow["DI_MSG11"];
            }
            set
            {
                newRow["DI_MSG11"] = value;
            }
        }
        /// <summary>
        /// This reads its own column even though its default text equals that of DI_MSG4. A caller
        /// that wants the DI_MSG4 text has to use that property.
        /// </summary>
        public string DI_MSG12
        {
            get
            {
                if (newRow == null)
                {
                    throw new NullReferenceException();
                }
                return (string)newRow["DI_MSG12"];
            }
            set
            {
                newRow["DI_MSG12"] = value;
            }
        }
        public string DI_MSG13
        {
            get
            {
                if (newRow == null)
                {
                    throw new NullReferenceException();
                }
                return (string)newRow["DI_MSG13"];
            }
            set
            {
                newRow["DI_MSG13"] = value;
            }
        }
        public string DI_MSG14
        {
            get
            {
                if (newRow == null)
                {
                    throw new NullReferenceException();
                }
                return (string)newRow["DI_MSG14"];
            }
            set
            {
                newRow["DI_MSG14"] = value;
            }
        }
        public string DI_MSG15
        {
            get
            {
                if (newRow == null)
                {
                    throw new NullReferenceException();
                }
                return (string)newRow["DI_MSG15"];
            }
            set
            {
                newRow["DI_MSG15"] = value;
            }
        }
        public string DI_MSG16
        {
            get
            {
                if (newRow == null)
                {
                    throw new NullReferenceException();
                }
                return (string)newRow["DI_MSG16"];
            }
            set
            {
                newRow["DI_MSG16"] = value;
            }
        }
        public string DI_MSG17
        {
            get
            {
                if (newRow == null)
                {
                    throw new NullReferenceException();
                }
                return (string)newRow["DI_MSG17"];
            }
            set
            {
                newRow["DI_MSG17"] = value;
            }
        }
        /// <summary>
        /// This is the last column, index 34. For a row added through InsertRow with only 34
        /// strings, it returns the same text as DI_MSG17.
        /// </summary>
        public string DI_MSG18
        {
            get
            {
                if (newRow == null)
                {
                    throw new NullReferenceException();
                }
                return (string)newRow["DI_MSG18"];
            }
            set
            {
                newRow["DI_MSG18"] = value;
            }
        }
        /// <summary>
        /// Returns true only when no row was selected and a default row had to be created and
        /// written. Otherwise it returns false and changes nothing.
        /// </summary>
        public bool CheckDB()
        {
            // A null current row means the constructor loaded or selected nothing, for example
            // because the file could not be read or held no rows.
            if (newRow == null)
            {
                if (!System.IO.Directory.Exists(path))
                {
                    // writeXML below needs the folder to exist, and it may still be missing if the
                    // earlier read failed before creating it.
                    System.IO.Directory.CreateDirectory(path);
                }
                // This also makes the new default row the current one. Rows already in the table
                // stay and are written out with it.
                initdefault();
                // This overwrites the file with every row in the table, so the next construction
                // reads the default row back, provided the write succeeds.
                writeXML();
                // true says that defaults were created, not that they were saved, since writeXML
                // reports a failure only on the console.
                return true;
            }
            else
            {
                // Nothing is created or written on this branch, even if the current row has DBNull
                // cells.
                return false;

            }
        }
    }
}
