/*
 * Renders an HTML fragment and optional CSS into a PDF on a narrow fixed page and returns the PDF
 * bytes in a MemoryStream.
 */
using PdfSharpCore;
using PdfSharpCore.Drawing;
using PdfSharpCore.Pdf;
using System;
using System.IO;
using TheArtOfDev.HtmlRenderer.PdfSharp;

namespace ERP_Service.HTMLConverter
{
    public class HTMLToStream
    {

        public MemoryStream Convert(string html, string css = "")
        {
            // The fragment is wrapped in a minimal document whose style block holds the CSS.
            // PageSize.Undefined makes the 300 by 1200 point ManualPageSize take effect.
            PdfDocument pdf = PdfGenerator.GeneratePdf($@"<!DOCTYPE html><head><title>Document</title><style>{css}</style></head><body>{html}</body></ html>", new PdfGenerateConfig()
            {
                PageSize = PageSize.Undefined,
                ManualPageSize= new XSize()
                {
                    Width= 300,
                    Height= 1200,
                },
                MarginTop= 0,
            });

            MemoryStream stream = new();
            // closeStream: false leaves the stream open so the caller can still read it.
            pdf.Save(stream, closeStream: false);
            return stream;

        }
    }
}
