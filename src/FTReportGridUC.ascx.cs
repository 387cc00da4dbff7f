using System;
using System.Data;
using System.IO;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

/// <summary>
/// A report grid with its toolbar: Excel, CSV, print and email buttons
/// </summary>
public class FTReportGridUC : UserControl
{
    #region Controls
    protected HtmlGenericControl divToolbar;
    protected ImageButton btnExcel;
    protected ImageButton btnCSV;
    protected ImageButton btnPrint;
    protected ImageButton btnEmail;
    protected GridView gvReport;
    #endregion Controls

    #region Events
    public event EventHandler<GridViewRowEventArgs> gvRowEvent;
    public event EventHandler<GridViewPageEventArgs> gvPageEvent;
    public event EventHandler<ImageClickEventArgs> gvExportEvent;
    public event EventHandler<EventArgs> gvEmailEvent;
    #endregion Events

    #region Properties
    public GridView ReportGrid { get { return gvReport; } }
    public bool ViewControls { set { divToolbar.Visible = value; gvReport.Visible = value; } }
    public bool GridPaging { set { gvReport.AllowPaging = value; } }
    /// <summary>
    /// Custom paging of the grid: Mono's GridView has no AllowCustomPaging, so the grid always pages the kept table itself
    /// </summary>
    public bool CustomPaging { get; set; }
    public bool ExcelClick { get; set; }
    public int BorderWidth { set { gvReport.BorderWidth = Unit.Pixel(value); } }
    public bool CSVReport { set { btnCSV.Visible = value; } }
    public bool PrintReport { set { btnPrint.Visible = value; } }
    public bool EmailReport { set { btnEmail.Visible = value; } }
    public string GridHeaderCss { set { gvReport.HeaderStyle.CssClass = value; } }
    public string GridRowCss { set { gvReport.RowStyle.CssClass = value; } }
    public string GridAltRowCss { set { gvReport.AlternatingRowStyle.CssClass = value; } }
    public string GridFooterCss { set { gvReport.FooterStyle.CssClass = value; } }
    #endregion Properties

    #region Methods

    /// <summary>
    /// Binds the grid to the table and keeps the table for paging
    /// </summary>
    public void BindReportGrid(DataTable dtReport)
    {
        ViewState["ReportTable"] = dtReport;
        gvReport.DataSource = dtReport;
        gvReport.DataBind();
    }

    /// <summary>
    /// Sends the rendered grid to the browser as the Excel attachment strFileName.xls
    /// </summary>
    public void ExportReportGrid(StringWriter stringWrite, DataTable dtReport, string strFileName)
    {
        Response.Clear();
        Response.ContentType = "application/vnd.ms-excel";
        Response.AddHeader("Content-Disposition", "attachment;filename=" + strFileName + ".xls");
        Response.Write(stringWrite.ToString());
        Response.Flush();
        Response.SuppressContent = true;
        Context.ApplicationInstance.CompleteRequest();
    }

    #endregion Methods

    #region Grid Events

    /// <summary>
    /// Hands the grid's row event on to the page
    /// </summary>
    protected void gvReport_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (gvRowEvent != null)
            gvRowEvent(sender, e);
    }

    /// <summary>
    /// Moves to the new page, binds the kept table again and hands the event on to the page
    /// </summary>
    protected void gvReport_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        gvReport.PageIndex = e.NewPageIndex;
        BindReportGrid((DataTable)ViewState["ReportTable"]);
        if (gvPageEvent != null)
            gvPageEvent(sender, e);
    }

    /// <summary>
    /// Raised when the Excel or CSV button is clicked
    /// </summary>
    protected void btnExport_Click(object sender, ImageClickEventArgs e)
    {
        if (gvExportEvent != null)
            gvExportEvent(sender, e);
    }

    /// <summary>
    /// Raised when the email button is clicked
    /// </summary>
    protected void btnEmail_Click(object sender, ImageClickEventArgs e)
    {
        if (gvEmailEvent != null)
            gvEmailEvent(sender, e);
    }

    #endregion Grid Events
}
