// Stand-in for the Novacode DocX library, which no package registry here serves. It holds only
// the members CPDTExporter.toWord calls and writes a real Word document (.docx content) through
// the DocumentFormat.OpenXml package. Sizes follow toWord's use: page size and margins in points,
// pictures in pixels at 96 dpi.
using System.Collections.Generic;
using System.IO;
using DocumentFormat.OpenXml.Packaging;
using A = DocumentFormat.OpenXml.Drawing;
using DW = DocumentFormat.OpenXml.Drawing.Wordprocessing;
using PIC = DocumentFormat.OpenXml.Drawing.Pictures;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace Novacode
{
    public class DocX
    {
        private const int TwipsPerPoint = 20;
        private readonly string fileName;
        private readonly List<Paragraph> paragraphs = new List<Paragraph>();

        private DocX(string fileName)
        {
            this.fileName = fileName;
        }

        public static DocX Create(string fileName)
        {
            return new DocX(fileName);
        }

        public float MarginLeft { get; set; } = 72f;
        public float MarginRight { get; set; } = 72f;
        public float MarginTop { get; set; } = 72f;
        public float MarginBottom { get; set; } = 72f;

        /// <summary>
        /// An A4 page, 210 x 297 mm, in points.
        /// </summary>
        public float PageWidth
        {
            get { return 11906f / TwipsPerPoint; }
        }

        public float PageHeight
        {
            get { return 16838f / TwipsPerPoint; }
        }

        public Paragraph InsertParagraph()
        {
            Paragraph p = new Paragraph();
            paragraphs.Add(p);
            return p;
        }

        public Image AddImage(string imageFile)
        {
            return new Image(File.ReadAllBytes(imageFile));
        }

        public void Save()
        {
            using (WordprocessingDocument doc = WordprocessingDocument.Create(fileName, DocumentFormat.OpenXml.WordprocessingDocumentType.Document))
            {
                MainDocumentPart main = doc.AddMainDocumentPart();
                W.Body body = new W.Body();
                uint pictureId = 1;
                foreach (Paragraph p in paragraphs)
                {
                    W.Paragraph para = new W.Paragraph();
                    foreach (Picture picture in p.Pictures)
                    {
                        // Every picture gets its own new PNG image part here, so one Image placed
                        // twice is stored twice and a JPEG file is still marked PNG; the DocX
                        // library adds the image part once in AddImage and takes its content type
                        // from the file extension.
                        ImagePart part = main.AddImagePart(ImagePartType.Png);
                        using (MemoryStream stm = new MemoryStream(picture.Image.Data))
                        {
                            part.FeedData(stm);
                        }
                        para.AppendChild(new W.Run(inlinePicture(main.GetIdOfPart(part), pictureId++, picture)));
                    }
                    body.AppendChild(para);
                }
                body.AppendChild(new W.SectionProperties(
                    new W.PageSize { Width = 11906U, Height = 16838U },
                    new W.PageMargin
                    {
                        Left = (uint)(MarginLeft * TwipsPerPoint),
                        Right = (uint)(MarginRight * TwipsPerPoint),
                        Top = (int)(MarginTop * TwipsPerPoint),
                        Bottom = (int)(MarginBottom * TwipsPerPoint)
                    }));
                main.Document = new W.Document(body);
                main.Document.Save();
            }
        }

        private static W.Drawing inlinePicture(string relId, uint id, Picture picture)
        {
            // 9525 EMU per pixel at 96 dpi.
            long cx = picture.Width * 9525L;
            long cy = picture.Height * 9525L;
            string name = "Picture " + id;
            return new W.Drawing(
                new DW.Inline(
                    new DW.Extent { Cx = cx, Cy = cy },
                    new DW.DocProperties { Id = id, Name = name },
                    new A.Graphic(
                        new A.GraphicData(
                            new PIC.Picture(
                                new PIC.NonVisualPictureProperties(
                                    new PIC.NonVisualDrawingProperties { Id = id, Name = name },
                                    new PIC.NonVisualPictureDrawingProperties()),
                                new PIC.BlipFill(
                                    new A.Blip { Embed = relId },
                                    new A.Stretch(new A.FillRectangle())),
                                new PIC.ShapeProperties(
                                    new A.Transform2D(
                                        new A.Offset { X = 0L, Y = 0L },
                                        new A.Extents { Cx = cx, Cy = cy }),
                                    new A.PresetGeometry { Preset = A.ShapeTypeValues.Rectangle })))
                        { Uri = "http://schemas.openxmlformats.org/drawingml/2006/picture" }))
                {
                    DistanceFromTop = 0U,
                    DistanceFromBottom = 0U,
                    DistanceFromLeft = 0U,
                    DistanceFromRight = 0U
                });
        }
    }

    public class Paragraph
    {
        internal readonly List<Picture> Pictures = new List<Picture>();

        public Paragraph AppendPicture(Picture picture)
        {
            Pictures.Add(picture);
            return this;
        }
    }

    public class Image
    {
        internal readonly byte[] Data;

        internal Image(byte[] data)
        {
            Data = data;
        }

        public Picture CreatePicture(int height, int width)
        {
            return new Picture(this, height, width);
        }
    }

    public class Picture
    {
        internal readonly Image Image;
        internal readonly int Height;
        internal readonly int Width;

        internal Picture(Image image, int height, int width)
        {
            Image = image;
            Height = height;
            Width = width;
        }
    }
}
