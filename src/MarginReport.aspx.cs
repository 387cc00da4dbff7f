/*
 * Shows a margin report in one of two report grids. Page_Load attaches the grid handlers, works
 * out the user's identity, connection string and codes (from the query string or the logged-in
 * user) and, on first load, fills the segment dropdown. The submit button, or a first load with
 * AdvFundsView=Y, calls GetMarginReport. GetMarginReport sends a request through
 * Reports.GenerateRMSQSReqForMarginReport, waits, then reads the table through BindMarginReport
 * and binds it to grid 1 for report type 1 or grid 2 otherwise. BindMarginReport drops columns
 * according to a config flag and the hidden report type. The first grid's row handler keeps
 * running totals in page fields and writes them into the footer.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;

using FT.TradingBL;
using FT.GenericBL;
using FT;
using FT.iNetNet;

/// <summary>
/// Report type 1 uses the first view and FTReportGridUC1; any other type uses the second view and
/// FTReportGridUC2. The export handlers rebuild the same tables without sending a new request.
/// </summary>
public class Reports_MarginReport : BasePage
{
    #region Controls
    /// <summary>
    /// Filled from the RptType query value only in AdvFundsView mode. BindMarginReport reads the
    /// values "LU", "BPL" and "MPL" to decide which columns to drop.
    /// </summary>
    protected HtmlInputHidden hidRptType;
    protected UserControls_PopupHeader PopupHeader1;
    protected FTWebControl.FTWebLabel lblMessage;
    protected FTWebControl.FTWebLiteral reporttype;
    protected RadioButtonList rdReportType;
    protected FTWebControl.FTWebLiteral exch;
    protected HtmlSelect cmbPeriodicity;
    protected FTWebControl.FTWebButton btnSubmit;
    protected FTReportGridUC FTReportGridUC1;
    protected View vReport1;
    protected FTReportGridUC FTReportGridUC2;
    protected View vReport2;
    /// <summary>
    /// GetMarginReport sets index 0 for report type 1 and index 1 for every other type.
    /// </summary>
    protected MultiView mvMarginReport;
    protected HtmlGenericControl ocDiv;
    protected PageMenuMUC PMUC1;
    protected HtmlForm frmMarginReport;
    #endregion Controls

    #region Variables
    protected string strCSS = string.Empty;
    protected string strUserId = string.Empty;
    protected string strGroupId = string.Empty;
    protected string strDealerCode = string.Empty;
    protected string strGroupCode = string.Empty;
    /// <summary>
    /// Holds the Key query value, which Page_Load compares with the session id computed for the
    /// user and group.
    /// </summary>
    protected string strKey = string.Empty;
    /// <summary>
    /// Connection string passed to every Reports call; it always comes from the logged-in user's
    /// UserInfo, even when the ids come from the query string.
    /// </summary>
    protected string strODINConn = string.Empty;
    protected string strRMSQSPath = string.Empty;
    protected string strExchangeCaption = string.Empty;
    /// <summary>
    /// Loaded lazily from SessionManager.GetLoggedinUser. GetMarginReport also reads the queue path
    /// and manager version from it.
    /// </summary>
    User objUser = null;
    /// <summary>
    /// The header row saved by FTReportGridUC1_gvRowEvent. The data-row and footer branches find
    /// columns by this row's cell IDs, so they rely on the header row being handled first.
    /// </summary>
    GridViewRow grdRow;
    protected bool IsMobileRequest = false;
    protected bool IsTabletRequest = false;
    /// <summary>
    /// Running totals for FTReportGridUC1, added to on each data row and written into its footer.
    /// They start at zero because a new page instance serves each request.
    /// </summary>
    double dUtilizedMargin = 0.00, dMarginUtilized = 0.00, dExposureMargin = 0.00, dBookedPL = 0.00, dMTMPL = 0.00;
    #endregion Variables

    #region Custom Events

    /// <summary>
    /// Raised when Page_Load
    /// </summary>
    /// <param name="sender">sender is object type</param>
    /// <param name="e">e is EventArgs type</param>
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            // The handlers are attached on every request, before the grids raise their events.
            // Handlers added in code are not kept between postbacks.
            FTReportGridUC1.gvPageEvent += new EventHandler<System.Web.UI.WebControls.GridViewPageEventArgs>(FTReportGridUC1_gvPageEvent);
            FTReportGridUC1.gvRowEvent += new EventHandler<System.Web.UI.WebControls.GridViewRowEventArgs>(FTReportGridUC1_gvRowEvent);
            FTReportGridUC1.gvExportEvent += new EventHandler<System.Web.UI.ImageClickEventArgs>(FTReportGridUC1_gvExportEvent);
            FTReportGridUC1.gvEmailEvent += new EventHandler<System.EventArgs>(FTReportGridUC1_gvEmailEvent);

            FTReportGridUC2.gvPageEvent += new EventHandler<System.Web.UI.WebControls.GridViewPageEventArgs>(FTReportGridUC2_gvPageEvent);
            FTReportGridUC2.gvRowEvent += new EventHandler<System.Web.UI.WebControls.GridViewRowEventArgs>(FTReportGridUC2_gvRowEvent);
            FTReportGridUC2.gvExportEvent += new EventHandler<System.Web.UI.ImageClickEventArgs>(FTReportGridUC2_gvExportEvent);
            FTReportGridUC2.gvEmailEvent += new EventHandler<System.EventArgs>(FTReportGridUC2_gvEmailEvent);

            IsMobileRequest = Utility.IsMobileDevice();
            IsTabletRequest = Utility.IsTabletDevice();
            strCSS = Utility.IncludeCSS("Grid");
            strExchangeCaption = ConfigManager.EXCHANGE_CAPTION;

            // Mobile requests get the page menu and the reduced grid settings. Their identity is
            // then taken from the session in the else branch below.
            if (IsMobileRequest)
            {
                PMUC1.CreatePageMenu("Reports");
                SetColumnAttributes();
            }
            if (!IsMobileRequest)
            {
                // A non-mobile request with a query string takes its ids from the query string. A
                // desktop request with no query string fills none of these fields, so they stay
                // empty strings.
                if (Request.QueryString.Count > 0)
                {
                    if (Request["Product"] != null)
                    {
                        // With Product=NETNET the query values are accepted without a key check.
                        if (Request["Product"].ToUpper() == "NETNET")
                        {
                            GetMarginReportParameters();
                        }
                        else
                        {
                            GetMarginReportParameters();
                            // For any other product, the session id computed from the user and
                            // group must equal the Key value. On a mismatch the UserID that
                            // GetMarginReportParameters just stored is cleared, a message is shown
                            // and the method returns before anything is bound.
                            string strSessionId = FT.iNetNet.CommonMethods.GetSessionId(strUserId, strGroupId, 0);
                            if (strSessionId != strKey)
                            {
                                Session["UserID"] = null;
                                this.lblMessage.Text = "Key passed is incorrect or blank";
                                return;
                            }
                        }
                    }
                    if (objUser == null)
                    {
                        objUser = SessionManager.GetLoggedinUser;
                    }
                    // Only the connection string comes from the session user here; the ids stay as
                    // read from the query string.
                    strODINConn = objUser.UserInfo.OMConString;
                }
                else if (IsTabletRequest)
                {
                    // A tablet request without a query string takes every id and the connection
                    // string from the session user.
                    if (objUser == null)
                    {
                        objUser = SessionManager.GetLoggedinUser;
                        strUserId = objUser.DealerId;
                        strGroupId = objUser.GroupId;
                        strDealerCode = objUser.UserCode;
                        strGroupCode = objUser.GroupCode;
                        strODINConn = objUser.UserInfo.OMConString;
                    }
                }
            }
            else
            {
                objUser = SessionManager.GetLoggedinUser;
                strUserId = objUser.DealerId;
                strGroupId = objUser.GroupId;
                strDealerCode = objUser.UserCode;
                strGroupCode = objUser.GroupCode;
                strODINConn = objUser.UserInfo.OMConString;
            }

            if (!Page.IsPostBack)
            {
                // The results container stays hidden on first load unless the page is opened in
                // AdvFundsView mode.
                ocDiv.Visible = false;
                if (Convert.ToString(Request.QueryString["AdvFundsView"]) == "Y")
                {
                    ocDiv.Visible = true;
                    PopupHeader1.HideTopHeader();
                    hidRptType.Value = Convert.ToString(Request.QueryString["RptType"]);
                }

                // Dropdown items show PeriodicityName and carry nPeriodicity as their value.
                DataTable dtPeriodicity = Reports.GetSegmentForMarginReport(strODINConn, strUserId, strGroupId);
                cmbPeriodicity.DataSource = dtPeriodicity;
                cmbPeriodicity.DataTextField = "PeriodicityName";
                cmbPeriodicity.DataValueField = "nPeriodicity";
                cmbPeriodicity.DataBind();
                if (Convert.ToString(Request.QueryString["AdvFundsView"]) == "Y")
                {
                    DataView dvSegemnt = dtPeriodicity.DefaultView;
                    // Example: Periodicity=3 gives the filter "nPeriodicity = 3". The first
                    // matching row's value is preselected; with no match the dropdown keeps its
                    // default item.
                    string strFilter = "nPeriodicity = " + Convert.ToString(Request.QueryString["Periodicity"]);
                    dvSegemnt.RowFilter = strFilter;
                    DataTable dtPeriodicities = dvSegemnt.ToTable();
                    if (dtPeriodicities != null && dtPeriodicities.Rows.Count > 0)
                    {
                        string strPeriodicityValue = Convert.ToString(dtPeriodicities.Rows[0]["nPeriodicity"]);
                        cmbPeriodicity.Value = strPeriodicityValue;
                    }
                    // The value "2" selects the segment report, so the report below is built
                    // straight away into the second grid.
                    rdReportType.SelectedValue = "2";
                    GetMarginReport();
                }
            }
            // Re-applied on every request, so the dropdown stays disabled whenever the first
            // report-type option is selected, in line with rdReportType_SelectedIndexChanged.
            if (rdReportType.Items[0].Selected == true)
                cmbPeriodicity.Disabled = true;
        }
        catch (Exception ex)
        {
            ErrorLog.WriteLog("MarginReport.aspx", "Page_Load",
                GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
        }
    }

    /// <summary>
    /// Raised when Submit button clicks
    /// </summary>
    /// <param name="sender">sender is object type</param>
    /// <param name="e">e is EventArgs type</param>
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        try
        {
            // The results container is shown before the report is built, so it stays visible even
            // if building the report fails and is only logged.
            ocDiv.Visible = true;
            GetMarginReport();
        }
        catch (Exception ex)
        {
            ErrorLog.WriteLog("MarginReport.aspx", "btnSubmit_Click",
                GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
        }
    }

    #endregion Custom Events


    #region Methods

    /// <summary>
    /// To get the margin report for the selected report type and segment
    /// </summary>
    private void GetMarginReport()
    {
        // Sends a margin request for the selected report type, then reads and binds the result.
        // Any exception, including one from an empty radio selection, is logged and nothing is
        // bound.
        try
        {
            int intReportType = Convert.ToInt32(rdReportType.SelectedItem.Value);
            long intMarketSegmentId = 0, intPeriodicity = 0;
            if (intReportType == 1)
            {
                // Report type 1 ignores the dropdown and passes 32767 as both the segment and the
                // periodicity.
                intMarketSegmentId = 32767;
                intPeriodicity = 32767;
                mvMarginReport.ActiveViewIndex = 0;
            }
            else
            {
                // The dropdown value (the nPeriodicity column) goes into intMarketSegmentId, and
                // the row's nMarketSegmentId goes into intPeriodicity. Example: value 3 filters
                // "nPeriodicity = 3", and the first match's nMarketSegmentId is sent in the
                // request. With no match, 0 is sent.
                intMarketSegmentId = Convert.ToInt64(cmbPeriodicity.Value);
                if (objUser == null)
                {
                    objUser = SessionManager.GetLoggedinUser;
                }

                // The segment table is queried again because the table bound on first load is not
                // kept between requests.
                DataTable dtPeriodicity = Reports.GetSegmentForMarginReport(objUser.UserInfo.OMConString, strUserId, strGroupId);
                DataView dvSegemnt = dtPeriodicity.DefaultView;
                string strFilter = "nPeriodicity = " + cmbPeriodicity.Value;
                dvSegemnt.RowFilter = strFilter;
                DataTable dtSegments = dvSegemnt.ToTable();
                if (dtSegments != null && dtSegments.Rows.Count > 0)
                {
                    intPeriodicity = Convert.ToInt64(dtSegments.Rows[0]["nMarketSegmentId"]);
                }
                mvMarginReport.ActiveViewIndex = 1;
            }
            // Only intPeriodicity and the report type go into the request. The grid is rebound
            // only when the call returns "Y"; otherwise the earlier grid contents stay.
            string returnValue = Reports.GenerateRMSQSReqForMarginReport(strODINConn, strUserId,
             strGroupId, strDealerCode, strGroupCode,
             objUser.UserInfo.RMSMsmqpath, objUser.ManagerVersion,
             intReportType, (int)RMSMessages.RL_SHOWQUERY_MARGIN_REQUEST, intPeriodicity, 0);
            if (returnValue == "Y")
            {
                // The report table is read after a fixed 1500 ms pause on the request thread.
                // Nothing here checks that the requested data has arrived.
                System.Threading.Thread.Sleep(1500);
                if (intReportType == 1)
                {
                    this.FTReportGridUC1.BindReportGrid(this.BindMarginReport(strUserId, strGroupId, intMarketSegmentId, intReportType));
                }
                else
                {
                    this.FTReportGridUC2.BindReportGrid(this.BindMarginReport(strUserId, strGroupId, intMarketSegmentId, intReportType));
                }
            }
        }
        catch (Exception ex)
        {
            ErrorLog.WriteLog("MarginReport.aspx", "GetMarginReport",
                GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
        }
    }

    /// <summary>
    /// Getting the datatable of margin report from the DB.It Getting the datatable of 
    /// margin report from the DB and Formate it if Requir.
    /// </summary>
    /// <param name="strUserId">The user id. strUserId is a string</param>
    /// <param name="strGroupId">The group id. strGroupId is a string</param>
    /// <returns>Return the datatable.Return type is DataTable</returns>
    public DataTable BindMarginReport(string strUserId, string strGroupId, long intMarketSegmentId, int intReportType)
    {
        // Starts as null, so a failed fetch returns null and the matching grid's controls are
        // hidden below.
        DataTable dtMarginReport = null;
        try
        {
            dtMarginReport = Reports.GetMarginReport(strODINConn, strUserId, strGroupId, intMarketSegmentId, intReportType);

            // With the flag "OFF", the report loses "Utilized Margin". With any other value it
            // loses "Margin Utilized" and "Exposure Margin". Each Remove sits in an empty catch
            // because DataColumnCollection.Remove throws ArgumentException for an absent column;
            // the catch also absorbs a null table.
            if (ConfigManager.MARGINREPORT_DEFAULT_TEMPLATE_FLAG == "OFF")
            {
                try
                {
                    dtMarginReport.Columns.Remove("Utilized Margin");
                }
                catch { }
                try
                {
                    dtMarginReport.Columns.Remove("Utilized Margin");
                }
                catch { }
            }
            else
            {
                try
                {
                    dtMarginReport.Columns.Remove("Margin Utilized");
                }
                catch { }
                try
                {
                    dtMarginReport.Columns.Remove("Exposure Margin");
                }
                catch { }
                try
                {
                    dtMarginReport.Columns.Remove("Margin Utilized");
                }
                catch { }
                try
                {
                    dtMarginReport.Columns.Remove("Exposure Margin");
                }
                catch { }
                // Row changes are committed only for report type 2.
                if (intReportType == 2)
                    dtMarginReport.AcceptChanges();
            }

            // hidRptType is set only in AdvFundsView mode, so normal requests skip this trimming.
            if (hidRptType.Value != "")
            {
                // These two removals have no local catch. If either column is missing, the outer
                // catch logs the error and the partly trimmed table is still returned.
                if (hidRptType.Value == "LU")
                {
                    dtMarginReport.Columns.Remove("Booked P & L");
                    dtMarginReport.Columns.Remove("MTM P & L");
                }
                if (hidRptType.Value == "BPL")
                {
                    try
                    {
                        dtMarginReport.Columns.Remove("MTM P & L");
                    }
                    catch { }
                }
                if (hidRptType.Value == "MPL")
                {
                    try
                    {
                        dtMarginReport.Columns.Remove("Booked P & L");
                    }
                    catch { }
                }
                // BPL keeps only "Booked P & L" and MPL keeps only "MTM P & L" among the P&L
                // columns. Both also drop all three margin columns.
                if (hidRptType.Value == "BPL" || hidRptType.Value == "MPL")
                {
                    try
                    {
                        dtMarginReport.Columns.Remove("Utilized Margin");
                    }
                    catch { }
                    try
                    {
                        dtMarginReport.Columns.Remove("Margin Utilized");
                    }
                    catch { }
                    try
                    {
                        dtMarginReport.Columns.Remove("Exposure Margin");
                    }
                    catch { }
                }
            }

        }
        catch (Exception ex)
        {
            ErrorLog.WriteLog("MarginReport.aspx", "BindMarginReport",
                GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
        }
        // The grid cleared is the one GetMarginReport would bind for this report type.
        if (dtMarginReport == null)
        {
            if (intReportType == 1)
                FTReportGridUC1.ViewControls = false;
            else
                FTReportGridUC2.ViewControls = false;
        }
        return dtMarginReport;
    }

    /// <summary>
    /// Get the query Strings and set the respective values
    /// </summary>
    private void GetMarginReportParameters()
    {
        try
        {
            // UserID is written to the session before the key is checked; Page_Load clears it
            // again if the key does not match.
            strUserId = Convert.ToString(Request.QueryString["UserId"]);
            Session["UserID"] = strUserId;
            strGroupId = Convert.ToString(Request.QueryString["GroupId"]);
            strDealerCode = Convert.ToString(Request.QueryString["DealerCode"]);
            strGroupCode = Convert.ToString(Request.QueryString["GroupCode"]);
            strKey = Convert.ToString(Request.QueryString["Key"]);
        }
        catch (Exception ex)
        {
            ErrorLog.WriteLog("MarginReport.aspx", "GetMarginReportParameters",
                GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
        }
    }
    #endregion Methods

    /// <summary>
    /// Raised when Report Type Index changed
    /// </summary>
    /// <param name="sender">sender is object type</param>
    /// <param name="e">e is EventArgs type</param>
    protected void rdReportType_SelectedIndexChanged(object sender, EventArgs e)
    {
        try
        {
            // Choosing the first option resets the dropdown to its first item and locks it, since
            // report type 1 ignores it. Choosing the second option unlocks it.
            if (rdReportType.Items[0].Selected)
            {
                cmbPeriodicity.SelectedIndex = 0;
                cmbPeriodicity.Disabled = true;
            }
            else if (rdReportType.Items[1].Selected)
            {
                cmbPeriodicity.Disabled = false;
            }
        }
        catch (Exception ex)
        {
            ErrorLog.WriteLog("MarginReport.aspx", "rdReportType_SelectedIndexChanged",
                GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
        }
    }

    #region Gridview Events

    /// <summary>
    /// Event raised when row event occurs
    /// </summary>
    /// <param name="sender">sender is object type</param>
    /// <param name="e">e is GridViewRowEventArgs class type</param>
    private void FTReportGridUC1_gvRowEvent(object sender, System.Web.UI.WebControls.GridViewRowEventArgs e)
    {
        // For the header, each cell's ID is set to its untranslated text with "&amp;" turned back
        // to "&", so an ID reads "Booked P & L" just like the column name. The visible text is
        // then replaced with the culture-specific name. The later branches match on the ID, so
        // totals work in any display language.
        if (e.Row.RowType == DataControlRowType.Header)
        {
            this.grdRow = e.Row;
            for (int i = 0; i < this.grdRow.Cells.Count; i++)
            {
                if ((this.grdRow.Cells[i].Text).IndexOf("&amp;") != -1)
                    this.grdRow.Cells[i].ID = this.grdRow.Cells[i].Text.Replace("&amp;", "&");
                else
                    this.grdRow.Cells[i].ID = this.grdRow.Cells[i].Text;

                string strHeaderText = ResourceManager.GetCultureSpecificNames(this.grdRow.Cells[i].Text);
                this.grdRow.Cells[i].Text = strHeaderText;
            }
        }
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            for (int i = 0; i < this.grdRow.Cells.Count; i++)
            {
                if (this.grdRow.Cells[i].ID == "Utilized Margin")
                {
                    dUtilizedMargin += Convert.ToDouble(e.Row.Cells[i].Text);
                    // Tablets use the "taR" class and other devices "txtRt" for right alignment;
                    // the same choice is repeated for each numeric column.
                    if (IsTabletRequest)
                        e.Row.Cells[i].CssClass = "taR";
                    else
                        e.Row.Cells[i].CssClass = "txtRt";
                }
                if (this.grdRow.Cells[i].ID == "Margin Utilized")
                {
                    dMarginUtilized += Convert.ToDouble(e.Row.Cells[i].Text);
                    if (IsTabletRequest)
                        e.Row.Cells[i].CssClass = "taR";
                    else
                        e.Row.Cells[i].CssClass = "txtRt";
                }
                if (this.grdRow.Cells[i].ID == "Exposure Margin")
                {
                    dExposureMargin += Convert.ToDouble(e.Row.Cells[i].Text);
                    if (IsTabletRequest)
                        e.Row.Cells[i].CssClass = "taR";
                    else
                        e.Row.Cells[i].CssClass = "txtRt";
                }
                if (this.grdRow.Cells[i].ID == "Booked P & L")
                {
                    dBookedPL += Convert.ToDouble(e.Row.Cells[i].Text);
                    if (IsTabletRequest)
                        e.Row.Cells[i].CssClass = "taR";
                    else
                        e.Row.Cells[i].CssClass = "txtRt";
                }
                if (this.grdRow.Cells[i].ID == "MTM P & L")
                {
                    dMTMPL += Convert.ToDouble(e.Row.Cells[i].Text);
                    if (IsTabletRequest)
                        e.Row.Cells[i].CssClass = "taR";
                    else
                        e.Row.Cells[i].CssClass = "txtRt";
                }
            }
        }
        // The "Product type" column is labelled "Total". Each totalled column gets its sum
        // formatted by FormatNumber with 2 as the second argument.
        if (e.Row.RowType == DataControlRowType.Footer)
        {
            for (int i = 0; i < this.grdRow.Cells.Count; i++)
            {
                if (this.grdRow.Cells[i].ID == "Product type")
                {
                    e.Row.Cells[i].Text = "Total";
                }
                else if (this.grdRow.Cells[i].ID == "Utilized Margin")
                {
                    e.Row.Cells[i].Text = FT.TradingBL.CommonMethods.FormatNumber(dUtilizedMargin, 2);
                    if (IsTabletRequest)
                        e.Row.Cells[i].CssClass = "taR";
                    else
                        e.Row.Cells[i].CssClass = "txtRt";
                }
                else if (this.grdRow.Cells[i].ID == "Margin Utilized")
                {
                    e.Row.Cells[i].Text = FT.TradingBL.CommonMethods.FormatNumber(dMarginUtilized, 2);
                    if (IsTabletRequest)
                        e.Row.Cells[i].CssClass = "taR";
                    else
                        e.Row.Cells[i].CssClass = "txtRt";
                }
                else if (this.grdRow.Cells[i].ID == "Exposure Margin")
                {
                    e.Row.Cells[i].Text = FT.TradingBL.CommonMethods.FormatNumber(dExposureMargin, 2);
                    if (IsTabletRequest)
                        e.Row.Cells[i].CssClass = "taR";
                    else
                        e.Row.Cells[i].CssClass = "txtRt";
                }
                else if (this.grdRow.Cells[i].ID == "Booked P & L")
                {
                    e.Row.Cells[i].Text = FT.TradingBL.CommonMethods.FormatNumber(dBookedPL, 2);
                    if (IsTabletRequest)
                        e.Row.Cells[i].CssClass = "taR";
                    else
                        e.Row.Cells[i].CssClass = "txtRt";
                }
                else if (this.grdRow.Cells[i].ID == "MTM P & L")
                {
                    e.Row.Cells[i].Text = FT.TradingBL.CommonMethods.FormatNumber(dMTMPL, 2);
                    if (IsTabletRequest)
                        e.Row.Cells[i].CssClass = "taR";
                    else
                        e.Row.Cells[i].CssClass = "txtRt";
                }
            }
        }
    }

    /// <summary>
    /// Event raised when Export Grid is clicked
    /// </summary>
    /// <param name="sender">sender is object type</param>
    /// <param name="e">e is ImageClickEventArgs class type</param>
    private void FTReportGridUC1_gvExportEvent(object sender, System.Web.UI.ImageClickEventArgs e)
    {
        try
        {
            // Paging is turned off so the rendered grid holds every row, and it is turned back on
            // after rendering. The table is re-read with the type 1 arguments; no new request is
            // sent.
            FTReportGridUC1.GridPaging = false;
            FTReportGridUC1.ExcelClick = true;
            FTReportGridUC1.BorderWidth = 1;

            DataTable dtMarginReport = BindMarginReport(strUserId, strGroupId, 32767, 1);
            FTReportGridUC1.BindReportGrid(dtMarginReport);

            StringWriter stringWrite = new StringWriter();
            HtmlTextWriter htmlWrite = new HtmlTextWriter(stringWrite);
            // Rendering the grid outside the page's form relies on the empty
            // VerifyRenderingInServerForm override below.
            FTReportGridUC1.ReportGrid.RenderControl(htmlWrite);
            FTReportGridUC1.GridPaging = true;
            FTReportGridUC1.ExportReportGrid(stringWrite, dtMarginReport, "MarginReport");
        }
        catch (Exception ex)
        {
            ErrorLog.WriteLog("TradeHistory.aspx", "FTReportGridUC1_gvExportEvent",
                GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
        }
    }

    /// <summary>
    /// Event raised when Email Grid is clicked
    /// </summary>
    /// <param name="sender">sender is object type</param>
    /// <param name="e">e is EventArgs class type</param>
    private void FTReportGridUC1_gvEmailEvent(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Event raised when change in page occurs in Grid
    /// </summary>
    /// <param name="sender">sender is object type</param>
    /// <param name="e">e is GridViewPageEventArgs class type</param>
    private void FTReportGridUC1_gvPageEvent(object sender, System.Web.UI.WebControls.GridViewPageEventArgs e)
    {
    }

    #endregion Gridview Events

    /// <summary>
    /// Event raised when row event occurs
    /// </summary>
    /// <param name="sender">sender is object type</param>
    /// <param name="e">e is GridViewRowEventArgs class type</param>
    private void FTReportGridUC2_gvRowEvent(object sender, System.Web.UI.WebControls.GridViewRowEventArgs e)
    {
        // Uses fixed cell positions 2 to 7, so each data row must have at least eight cells. Grid
        // 2 has no column matching or totals.
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            if (IsTabletRequest)
            {
                e.Row.Cells[2].CssClass = "taR";
                e.Row.Cells[3].CssClass = "taR";
                e.Row.Cells[4].CssClass = "taR";
                e.Row.Cells[5].CssClass = "taR";
                e.Row.Cells[6].CssClass = "taR";
                e.Row.Cells[7].CssClass = "taR";
            }
            else
            {
                e.Row.Cells[2].CssClass = "txtRt";
                e.Row.Cells[3].CssClass = "txtRt";
                e.Row.Cells[4].CssClass = "txtRt";
                e.Row.Cells[5].CssClass = "txtRt";
                e.Row.Cells[6].CssClass = "txtRt";
                e.Row.Cells[7].CssClass = "txtRt";
            }
        }
        if (e.Row.RowType == DataControlRowType.Footer)
        {
            // On non-tablet devices the footer cells keep their default classes.
            if (IsTabletRequest)
            {
                e.Row.Cells[2].CssClass = "taR";
                e.Row.Cells[3].CssClass = "taR";
                e.Row.Cells[4].CssClass = "taR";
                e.Row.Cells[5].CssClass = "taR";
                e.Row.Cells[6].CssClass = "taR";
            }
        }
    }

    /// <summary>
    /// Event raised when Export Grid is clicked
    /// </summary>
    /// <param name="sender">sender is object type</param>
    /// <param name="e">e is ImageClickEventArgs class type</param>
    private void FTReportGridUC2_gvExportEvent(object sender, System.Web.UI.ImageClickEventArgs e)
    {
        try
        {
            FTReportGridUC2.GridPaging = false;
            FTReportGridUC2.ExcelClick = true;
            FTReportGridUC2.BorderWidth = 1;

            // Passes the dropdown value as the segment id, the same value GetMarginReport passes
            // for report type 2.
            DataTable dtMarginReport = BindMarginReport(strUserId, strGroupId, Convert.ToInt64(cmbPeriodicity.Value), 2);
            FTReportGridUC2.BindReportGrid(dtMarginReport);

            StringWriter stringWrite = new StringWriter();
            HtmlTextWriter htmlWrite = new HtmlTextWriter(stringWrite);
            FTReportGridUC2.ReportGrid.RenderControl(htmlWrite);
            FTReportGridUC2.GridPaging = true;
            FTReportGridUC2.ExportReportGrid(stringWrite, dtMarginReport, "MarginReport");
        }
        catch (Exception ex)
        {
            ErrorLog.WriteLog("TradeHistory.aspx", "FTReportGridUC1_gvExportEvent",
                GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
        }
    }

    /// <summary>
    /// Event raised when Email Grid is clicked
    /// </summary>
    /// <param name="sender">sender is object type</param>
    /// <param name="e">e is EventArgs class type</param>
    private void FTReportGridUC2_gvEmailEvent(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Event raised when change in page occurs in Grid
    /// </summary>
    /// <param name="sender">sender is object type</param>
    /// <param name="e">e is GridViewPageEventArgs class type</param>
    private void FTReportGridUC2_gvPageEvent(object sender, System.Web.UI.WebControls.GridViewPageEventArgs e)
    {
    }

    #region Overriden Methods

    /// <summary>
    /// Left empty so the base check, which requires a control to render inside a runat=server form,
    /// does not throw when the export handlers call RenderControl on a grid directly.
    /// </summary>
    public override void VerifyRenderingInServerForm(Control control)
    {
    }

    #endregion overridden Methods

    #region Mobile Methods

    /// <summary>
    /// Called only for mobile requests from Page_Load. It turns off the CSV, print, email and
    /// custom-paging options on both grids and sets their phone CSS classes.
    /// </summary>
    public void SetColumnAttributes()
    {
        FTReportGridUC1.CSVReport = false;
        FTReportGridUC1.PrintReport = false;
        FTReportGridUC1.EmailReport = false;
        FTReportGridUC1.CustomPaging = false;
        FTReportGridUC1.GridHeaderCss = "grdHead stTxt";
        FTReportGridUC1.GridRowCss = "grdRows stTxt";
        FTReportGridUC1.GridAltRowCss = "grdAltRows stTxt";
        FTReportGridUC1.GridFooterCss = "grdHead stTxt";

        FTReportGridUC2.CSVReport = false;
        FTReportGridUC2.PrintReport = false;
        FTReportGridUC2.EmailReport = false;
        FTReportGridUC2.CustomPaging = false;
        FTReportGridUC2.GridHeaderCss = "grdHead stTxt";
        FTReportGridUC2.GridRowCss = "grdRows stTxt";
        FTReportGridUC2.GridAltRowCss = "grdAltRows stTxt";
        FTReportGridUC2.GridFooterCss = "grdHead stTxt";

        // Tablets replace the phone classes just set; IsTabletRequest is already set before
        // Page_Load calls this method.
        if (IsTabletRequest)
        {
            FTReportGridUC1.GridHeaderCss = "w30";
            FTReportGridUC1.GridRowCss = "bc6 h25";
            FTReportGridUC1.GridAltRowCss = "bc7 h25";
            FTReportGridUC1.GridFooterCss = "w100";

            FTReportGridUC2.GridHeaderCss = "w30";
            FTReportGridUC2.GridRowCss = "bc6 h25";
            FTReportGridUC2.GridAltRowCss = "bc7 h25";
            FTReportGridUC2.GridFooterCss = "w100";
        }
    }

    #endregion Mobile Methods
}
