/*
 * Lets the user pick Word files and lists them; the save button starts Word through COM interop,
 * inserts each listed file in list order into one new blank document, then closes its documents
 * and quits Word.
 */
using System;
using System.Windows.Forms;
using Word = Microsoft.Office.Interop.Word;
using System.Runtime.InteropServices;
using System.Reflection;

namespace MergeDoc
{
    public partial class Form1 : Form
    {
        OpenFileDialog ofd = new OpenFileDialog();

        public Form1()
        {
            InitializeComponent();
        }

        private void browseBtn_Click(object sender, EventArgs e)
        {
            ofd.Multiselect = true;
            ofd.Title = "Jelöld ki az összefűzendő dokumentumokat";
            string strTypes = "Word 93-2007 (*.doc,*.docx)|*.doc; *.docx" + "|" +
                              "Word 97-2003 (*.doc)|*.doc" + "|" +
                              "Word 2007 (*.docx)|*.docx";
            ofd.Filter = strTypes;
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                // A new selection replaces the list rather than adding to it, and files go in the
                // order the dialog returns them.
                openedDocs.Items.Clear();
                foreach (string fileName in ofd.FileNames)
                {
                    openedDocs.Items.Add(fileName);
                }
            }
        }

        private void saveBtn_Click(object sender, EventArgs e)
        {
            Word.ApplicationClass objApp = new Word.ApplicationClass();
            object falseVal = false;
            object miss = Missing.Value;
            object docType = Word.WdNewDocumentType.wdNewBlankDocument;
            // The fourth argument is Visible, passed as false so the blank document has no window;
            // Missing.Value leaves the other arguments at Word's defaults.
            Word.Document targetDoc = objApp.Documents.Add(ref miss, ref miss, ref docType, ref falseVal);
            foreach (string fileName in openedDocs.Items)
            {
                try
                {
                    // A file that fails to insert is reported and skipped, and the loop goes on to
                    // the next file.
                    targetDoc.ActiveWindow.Selection.InsertFile(fileName, ref miss, ref miss, ref miss, ref miss);
                }
                catch (COMException ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
            // Errors while closing are ignored, but the finally block still quits Word.
            try { objApp.Documents.Close(ref miss, ref miss, ref miss); }
            catch (COMException) { }
            finally { objApp.Quit(ref miss, ref miss, ref miss); }
        }
    }
}
