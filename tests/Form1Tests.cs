/*
 * Tests the form by clicking its buttons and answering the dialogs those clicks open from a timer.
 * Each test gets a fresh temporary folder that is also the working folder. Helpers write small
 * .docx inputs there and read back the merged Document1.docx. One test fills the open dialog to
 * replace the list. Two save tests check that list order sets merge order, and that an unreadable
 * file is reported once while the others still merge.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using W = DocumentFormat.OpenXml.Wordprocessing;
using Xunit;

namespace MergeDoc
{
    public class Form1Tests : IDisposable
    {
        /// <summary>
        /// A random folder name keeps each test's files apart, since xUnit builds a new instance
        /// for each test.
        /// </summary>
        string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
        Form1 form = new Form1();
        ListBox list;

        public Form1Tests()
        {
            // The merged document is saved in the working folder.
            Environment.CurrentDirectory = dir;
            form.Show();
            list = (ListBox)form.Controls["openedDocs"];
        }

        public void Dispose()
        {
            form.Dispose();
            // The recursive delete also removes the merged document saved into this folder.
            Directory.Delete(dir, true);
        }

        // A timer started before the click ticks inside the modal loop of each dialog the click opens.
        void Click(string button, Action<Form> answer)
        {
            using (Timer timer = new Timer { Interval = 200 })
            {
                timer.Tick += delegate
                {
                    // ToList copies the forms first, because answering a dialog can close it and
                    // change Application.OpenForms.
                    foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToList())
                    {
                        answer(dialog);
                    }
                };
                timer.Start();
                ((Button)form.Controls[button]).PerformClick();
            }
        }

        static IEnumerable<Control> All(Control parent)
        {
            // Each control comes before its children, so controls nested at any depth are found.
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        string Docx(string name, string text)
        {
            string path = Path.Combine(dir, name);
            using (WordprocessingDocument doc = WordprocessingDocument.Create(path, WordprocessingDocumentType.Document))
            {
                // The trailing SectionProperties has empty text, so Merged yields one entry per
                // file only if section properties stay out of the merge.
                doc.AddMainDocumentPart().Document = new W.Document(new W.Body(new W.Paragraph(new W.Run(new W.Text(text))), new W.SectionProperties()));
            }
            return path;
        }

        string[] Merged()
        {
            using (WordprocessingDocument doc = WordprocessingDocument.Open(Path.Combine(dir, "Document1.docx"), false))
            {
                // Each body element gives one string, for example {"B", "A"} after merging b then
                // a.
                return doc.MainDocumentPart.Document.Body.Elements().Select(e => e.InnerText).ToArray();
            }
        }

        [Fact]
        public void BrowseReplacesTheListWithTheSelection()
        {
            string a = Docx("a.docx", "A"), b = Docx("b.docx", "B");
            list.Items.Add("old.docx");
            Click("browseBtn", dialog =>
            {
                // The file name box is taken to be the combo box that is still empty.
                ComboBox name = All(dialog).OfType<ComboBox>().First(c => c.Text == "");
                Button open = All(dialog).OfType<Button>().First(c => c.Text == "Open");
                // Mono's dialog may start in a folder that is gone (its last run's, or ~/Desktop): open this one first.
                name.Text = dir;
                open.PerformClick();
                // Quoted names separated by a space select both files at once, in this order.
                name.Text = "\"" + a + "\" \"" + b + "\"";
                open.PerformClick();
            });
            Assert.Equal(new[] { a, b }, list.Items.Cast<string>());
        }

        [Fact]
        public void SaveMergesTheFilesInListOrder()
        {
            list.Items.Add(Docx("b.docx", "B"));
            list.Items.Add(Docx("a.docx", "A"));
            Click("saveBtn", dialog => dialog.Close());
            Assert.Equal(new[] { "B", "A" }, Merged());
        }

        [Fact]
        public void SaveShowsAFailingFileAndMergesTheRest()
        {
            string bad = Path.Combine(dir, "bad.docx");
            // Plain text is no valid package, so opening this file fails.
            File.WriteAllText(bad, "not a Word document");
            list.Items.AddRange(new[] { Docx("a.docx", "A"), bad, Docx("b.docx", "B") });
            List<string> shown = new List<string>();
            Click("saveBtn", dialog =>
            {
                // The message box text is read from a non-public field.
                shown.Add((string)dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog));
                dialog.Close();
            });
            // Exactly one box must appear, and its text must begin with the failing path and a
            // colon.
            Assert.StartsWith(bad + ": ", Assert.Single(shown));
            Assert.Equal(new[] { "A", "B" }, Merged());
        }
    }
}
