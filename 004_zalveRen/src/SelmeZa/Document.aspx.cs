/*
 * Streams a stored document, looked up by the ID query value, to the browser as a file download.
 */
using System;
using System.Web.UI.HtmlControls;
using zalveRen.Business.Service.Document;
using zalveRen.Core;

namespace zalveRen.SelmeZa
{
    public class Document : System.Web.UI.Page
    {

        string objectId;
        protected HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (CommonHelper.TryQueryString("ID", out objectId))
            {
                var document = new DocumentService().GetExplorerDocument(objectId);

                // A missing document writes a plain error text and stops; a document whose data is
                // null writes nothing at all.
                if (document == null)
                {
                    Response.Write("Error, document not available");
                    return;
                }

                if (document.DocumentData != null)
                {
                    var fileData = document.DocumentData;
                    Response.Buffer = true;
                    Response.Charset = "";
                    Response.Cache.SetCacheability(System.Web.HttpCacheability.NoCache);

                    //Pop the windows dialog
                    Response.ContentType = "application/octet-stream";
                    // The attachment disposition makes the browser offer a save dialog. The file
                    // name joins the short name and the extension directly, e.g. "Report" and
                    // ".pdf" give "Report.pdf", so the extension has to carry its own dot.
                    Response.AddHeader("content-disposition",
                                                  string.Format("attachment;filename={0}{1}",
                                                                document.DocumentShortName,
                                                                document.DocumentFileExtension));

                    Response.BinaryWrite(fileData);
                    Response.Flush();
                    // End stops the rest of the page pipeline, so no page markup is appended after
                    // the file bytes.
                    Response.End();
                }
            }
        }
    }
}
