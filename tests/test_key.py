# Opening the page with a key from another product
from conftest import OPEN, URL, cells, open_page, submit
from test_devices import PHONE

KEYED = OPEN.replace("Product=NETNET", "Product=ABC") + "&Key="


def test_right_key_opens_page_and_report():
    session, page = open_page(KEYED + "K-T1")
    assert "Key passed is incorrect or blank" not in page.text and '<option value="12">BSE Cash</option>' in page.text
    assert cells(submit(session, page), "FTReportGridUC1")[-1][1][1] == "Total"


def test_wrong_or_blank_key_shows_message_and_no_segments_nor_user_for_a_phone():
    for url in (KEYED + "K-T2", KEYED, KEYED[:-len("&Key=")]):
        session, page = open_page(url)
        assert '<span id="lblMessage">Key passed is incorrect or blank</span>' in page.text
        assert "<option" not in page.text
    session.headers["User-Agent"] = PHONE
    assert cells(submit(session, session.get(URL)), "FTReportGridUC1") == []
