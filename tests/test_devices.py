# Phones and tablets in a session opened from the calling product
import re
from conftest import URL, cells, open_page, submit

PHONE = "Mozilla/5.0 (iPhone; CPU iPhone OS 17_0 like Mac OS X) AppleWebKit/605.1.15 Version/17.0 Mobile/15E148 Safari/604.1"
TABLET = "Mozilla/5.0 (Linux; Android 13; SM-X700) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/120.0 Safari/537.36"


def report_on(agent):
    session = open_page()[0]
    session.headers["User-Agent"] = agent
    return submit(session, session.get(URL))


def test_phone_gets_menu_mobile_grid_and_no_csv_print_email():
    page = report_on(PHONE)
    assert '<li><a href="/MarginReport.aspx">Margin Report</a></li>' in page.text
    assert re.findall(r'alt="(\w+)"', page.text) == ["Excel"]
    assert re.findall(r'<tr class="([^"]+)"', page.text)[:3] == ["grdHead stTxt", "grdRows stTxt", "grdAltRows stTxt"]
    assert cells(page, "FTReportGridUC1")[1][6] == ("txtRt", "1234.50")


def test_tablet_without_query_string_gets_report_with_tablet_cells():
    page = report_on(TABLET)
    assert "<li>" not in page.text
    assert cells(page, "FTReportGridUC1")[1][6] == ("taR", "1234.50")
