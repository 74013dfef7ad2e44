// A stand-in for Microsoft Word, which these machines lack: only the members that MergeDoc calls,
// with the document work handed to DocumentFormat.OpenXml.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace Microsoft.Office.Interop.Word
{
    public enum WdNewDocumentType
    {
        wdNewBlankDocument
    }

    public class ApplicationClass
    {
        public Documents Documents { get; } = new Documents();

        // Nothing runs outside this process, so there is nothing left to end.
        public void Quit(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument)
        {
        }
    }

    public class Documents
    {
        List<Document> open = new List<Document>();
        int count;

        public Document Add(ref object Template, ref object NewTemplate, ref object DocumentType, ref object Visible)
        {
            Document doc = new Document("Document" + ++count);
            open.Add(doc);
            return doc;
        }

        // A missing SaveChanges is Word's prompt to save a changed document; the stand-in answers Save,
        // in the working folder.
        public void Close(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument)
        {
            foreach (Document doc in open)
            {
                if (doc.Content.Count > 0)
                {
                    using (WordprocessingDocument file = WordprocessingDocument.Create(doc.Name + ".docx", WordprocessingDocumentType.Document))
                    {
                        file.AddMainDocumentPart().Document = new W.Document(new W.Body(doc.Content));
                    }
                }
            }
            open.Clear();
        }
    }

    public class Document
    {
        internal string Name;
        internal List<OpenXmlElement> Content = new List<OpenXmlElement>();
        public Window ActiveWindow { get; }

        internal Document(string name)
        {
            Name = name;
            ActiveWindow = new Window(this);
        }
    }

    public class Window
    {
        public Selection Selection { get; }

        internal Window(Document doc)
        {
            Selection = new Selection(doc);
        }
    }

    public class Selection
    {
        Document doc;

        internal Selection(Document doc)
        {
            this.doc = doc;
        }

        // The selection stays at the end of the document, so files land in call order.
        public void InsertFile(string FileName, ref object Range, ref object ConfirmConversions, ref object Link, ref object Attachment)
        {
            try
            {
                using (WordprocessingDocument file = WordprocessingDocument.Open(FileName, false))
                {
                    foreach (OpenXmlElement element in file.MainDocumentPart.Document.Body.Elements())
                    {
                        if (!(element is W.SectionProperties))
                        {
                            doc.Content.Add(element.CloneNode(true));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // A binary .doc lands here too: no served package reads it.
                throw new COMException(FileName + ": " + e.Message);
            }
        }
    }
}
