/*
 * Asks for an LBT file name and publishes it through the static fileName field, which callers read
 * after the dialog closes. On load it builds the path of a text file in an eXportCloud folder next
 * to the roaming AppData folder, reads that file's first line as a folder path and shows that
 * folder. If the path is read but the folder is missing, input is disabled. OK stores a non-empty
 * name and closes, and Clear resets it; because Load also resets fileName, closing without OK
 * leaves it at GlobalStrings.textEmpty.
 */
using System;
using System.Data.SqlServerCe;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using eXport.Localization;
using Uk.Org.Adcock.Parallel;

namespace eXport.GUIs.Miscellaneous
{
    public partial class frmLbtName : Form
    {
        #region Variables
        private string tempPathforLBT2;
        private string foundPath;
        private string temp_Path;
        /// <summary>
        /// Kept across calls, so a failed read returns whatever the previous read left here, or
        /// null on the first call.
        /// </summary>
        private string line;
        #endregion Variables
        #region Constructor
        /// <summary>
        /// This is the Constructor
        /// </summary>
        public frmLbtName()
        {
            InitializeComponent();
        }
        #endregion Constructor
        #region Methods
        #region Controls Events Methods
        /// <summary>
        /// This is the event method that gets executed when Clear button is clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClear_Click(object sender, EventArgs e)
        {
            //Clears text box
            txtLBTName.Text = string.Empty;           
            fileName = GlobalStrings.textEmpty;
        }
        /// <summary>
        /// This is the event method that gets executed when ok button is clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // Only an exactly empty string is rejected; whitespace-only names are accepted.
            if(txtLBTName.Text!=string.Empty)
            {
                fileName = txtLBTName.Text;
                Close();
            }
            else
            {
                MessageBox.Show(GlobalStrings.EmptyFileName);
            }
        }
        #endregion Controls Events Methods
        #endregion Methods

        /// <summary>
        /// Static, so it is shared by every instance and keeps the last accepted name after the
        /// form is closed.
        /// </summary>
        public static string fileName = GlobalStrings.textEmpty;

        private void frmLbtName_Load(object sender, EventArgs e)
        {
            fileName = GlobalStrings.textEmpty;
            tempPathforLBT2 = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            // Drops the last folder: "D:\Data\Roaming" becomes "D:\Data", and then "\eXportCloud"
            // is appended.
            int pos = tempPathforLBT2.LastIndexOf('\\');
            if (pos != -1)
            {
                tempPathforLBT2 = tempPathforLBT2.Substring(0, pos);
            }

            tempPathforLBT2 = tempPathforLBT2 + "\\eXportCloud";
            temp_Path = tempPathforLBT2;
            tempPathforLBT2 = tempPathforLBT2 + "\\LBTFilePath.txt";

            foundPath = ReadPath(tempPathforLBT2);

            // Null when the file could not be read on a first call or is empty; the label then
            // shows the eXportCloud folder and input stays enabled.
            if (foundPath != null)
            {
                if (Directory.Exists(foundPath))
                {
                    label1.Text = GlobalStrings.TextCurrentPath + " " + foundPath;
                }
                else
                {
                    // A stored folder that no longer exists blocks naming entirely, so fileName
                    // stays at its reset value.
                    label1.Text = GlobalStrings.SetLBTLocation;
                    txtLBTName.Enabled = false;
                    btnOk.Enabled = false;
                    btnClear.Enabled = false;
                }
            }
            else
            {
                label1.Text = GlobalStrings.TextCurrentPath + " " + temp_Path;
            }
        }

        /// <summary>
        /// Returns only the first line of the file; any exception is written to the console instead
        /// of being thrown.
        /// </summary>
        public string ReadPath(string path)// Reads path from file (Reads path of Output folder of LBT2)
        {
            try
            {
                StreamReader sr = new StreamReader(path);
                line = sr.ReadLine();
                sr.Close();
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception: " + e.Message);
            }
            finally
            {
                Console.WriteLine("Executing finally block.");
            }
            return line;
        }
    }
}
