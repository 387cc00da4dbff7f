# The margin report page through the running site: opening, reports, template flag, export, paging, error log
import os, re, time
from conftest import APP_DATA, OPEN, cells, open_page, postback, queued, submit

WEB_CONFIG = os.path.join(APP_DATA, "..", "Web.config")


def test_open_from_calling_product_lists_segments():
    session, page = open_page()
    assert re.search(r'value="1" checked="checked"[^>]*><label[^>]*>Overall', page.text)
    assert re.search(r'<select name="cmbPeriodicity" id="cmbPeriodicity" disabled="disabled">\s*'
                     r'<option value="11">NSE Cash</option>\s*<option value="12">BSE Cash</option>', page.text)
    assert 'value="Submit"' in page.text


def test_overall_report_queues_request_and_totals():
    session, page = open_page()
    before = queued()
    grid = cells(submit(session, page), "FTReportGridUC1")
    [request] = queued() - before
    assert open(request).read().strip().endswith("|7.1|1|1|32767|0")
    header = [text for css, text in grid[0]]
    assert "Utilized Margin" in header and "Margin Utilized" not in header and "Exposure Margin" not in header
    assert [text for css, text in grid[1][:2]] == ["NSE", "CNC"]
    assert grid[1][header.index("Utilized Margin")] == ("txtRt", "1234.50")
    assert grid[-1][1][1] == "Total"
    totals = [grid[-1][header.index(name)][1] for name in ("Utilized Margin", "Booked P & L", "MTM P & L")]
    assert totals == ["1,334.50", "30.00", "10.00"]


def test_segment_wise_report_queues_market_segment():
    session, page = open_page()
    page = postback(session, page, rdReportType="2", __EVENTTARGET="rdReportType$1")
    assert '<select name="cmbPeriodicity" id="cmbPeriodicity">' in page.text
    before = queued()
    grid = cells(submit(session, page, cmbPeriodicity="11"), "FTReportGridUC2")
    [request] = queued() - before
    assert open(request).read().strip().endswith("|7.1|2|1|1|0")
    assert len(grid) == 3 and [text for css, text in grid[1][:2]] == ["NSE", "CNC"]
    assert [css for css, text in grid[1][2:8]] == ["txtRt"] * 6


def test_advanced_funds_view_drops_columns_of_report_type():
    dropped = {"LU": {"Booked P & L", "MTM P & L"}, "BPL": {"MTM P & L", "Utilized Margin"},
               "MPL": {"Booked P & L", "Utilized Margin"}}
    for report_type, columns in dropped.items():
        session, page = open_page(OPEN + "&AdvFundsView=Y&RptType=%s&Periodicity=11" % report_type)
        assert "divTopHeader" not in page.text
        header = {text for css, text in cells(page, "FTReportGridUC2")[0]}
        assert len(header) == 8 and not header & columns


def test_template_flag_off_shows_margin_utilized_and_exposure():
    config = open(WEB_CONFIG).read()
    def header(flag):
        open(WEB_CONFIG, "w").write(config.replace('TEMPLATE_FLAG" value="ON"', 'TEMPLATE_FLAG" value="%s"' % flag))
        time.sleep(6)  # the site restarts on the change; a request during its restart may hang
        for attempt in range(30):
            grid = cells(open_page(OPEN + "&AdvFundsView=Y&Periodicity=11")[1], "FTReportGridUC2")
            columns = {text for css, text in grid[0]} if grid else set()
            if grid and ("Utilized Margin" in columns) == (flag == "ON"):
                return columns
            time.sleep(1)
    try:
        assert {"Margin Utilized", "Exposure Margin"} <= header("OFF")
    finally:
        assert not {"Margin Utilized", "Exposure Margin"} & header("ON")


def test_excel_button_of_each_grid_downloads_report():
    for report_type, grid in (("1", "FTReportGridUC1"), ("2", "FTReportGridUC2")):
        session, page = open_page()
        page = submit(session, page, rdReportType=report_type, cmbPeriodicity="11")
        download = postback(session, page, **{grid + "$btnExcel.x": "5", grid + "$btnExcel.y": "5"})
        assert download.headers["Content-Type"] == "application/vnd.ms-excel"
        assert download.headers["Content-Disposition"] == "attachment;filename=MarginReport.xls"
        assert download.text.lstrip().startswith("<div>") and "<td>CNC</td>" in download.text


def test_paging_shows_rows_of_each_page():
    session, page = open_page()
    page = submit(session, page, rdReportType="2", cmbPeriodicity="12")
    assert [row[1][1] for row in cells(page, "FTReportGridUC2")[1:11]] == ["P%02d" % n for n in range(1, 11)]
    page = postback(session, page, __EVENTTARGET="FTReportGridUC2$gvReport", __EVENTARGUMENT="Page$2")
    assert [row[1][1] for row in cells(page, "FTReportGridUC2")[1:3]] == ["P11", "P12"]


def test_error_log_keeps_caught_exceptions_and_page_answers():
    log = os.path.join(APP_DATA, "ErrorLog.txt")
    size = os.path.getsize(log) if os.path.exists(log) else 0
    session, page = open_page(OPEN.replace("UserId=T1", "UserId=NOBODY"))
    assert page.status_code == 200 and 'value="Submit"' in page.text
    entry = open(log).read()[size:]
    assert "| MarginReport.aspx | Page_Load | Object reference not set" in entry
    assert "at Reports_MarginReport.Page_Load" in entry
    queue = os.path.join(APP_DATA, "RMSQueue")
    session, page = open_page()
    os.rename(queue, queue + ".away")
    try:
        page = submit(session, page)
    finally:
        os.rename(queue + ".away", queue)
    assert page.status_code == 200 and cells(page, "FTReportGridUC1") == []
    assert "| Reports | GenerateRMSQSReqForMarginReport | Could not find" in open(log).read()[size:]
