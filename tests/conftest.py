# Helpers of the tests: rows of their own in the database, and postbacks as a browser makes them
import glob, html, os, re, subprocess
import pytest, requests

URL = "http://127.0.0.1:8080/MarginReport.aspx"
OPEN = URL + "?Product=NETNET&UserId=T1&GroupId=G1&DealerCode=DC1&GroupCode=GC1"
APP_DATA = os.path.join(os.path.dirname(__file__), "..", "src", "App_Data")


def sql(statement):
    subprocess.run(["psql", "-q", "-h", "localhost", "-U", "marginreport", "-d", "marginreport", "-c", statement],
                   check=True, env=dict(os.environ, PGPASSWORD="marginreport"))


@pytest.fixture(scope="session", autouse=True)
def rows():
    sql("""DELETE FROM "Users" WHERE "DealerId" = 'T1'; DELETE FROM "MarginSegments" WHERE "DealerId" = 'T1';
        DELETE FROM "MarginReport" WHERE "DealerId" = 'T1';
        INSERT INTO "Users" VALUES ('T1', 'G1', 'DC1', 'GC1', '7.1', 'K-T1');
        INSERT INTO "MarginSegments" VALUES ('T1', 'G1', 1, 11, 'NSE Cash'), ('T1', 'G1', 2, 12, 'BSE Cash');
        INSERT INTO "MarginReport" VALUES ('T1', 'G1', 1, 32767, 'NSE', 'CNC', 1000, 200, 50, 0, 1234.5, 300, 100, 25.5, -10, 5000),
            ('T1', 'G1', 1, 32767, 'NSE', 'MIS', 2000, 0, 0, 0, 100, 30, 10, 4.5, 20, 6000),
            ('T1', 'G1', 2, 11, 'NSE', 'CNC', 1000, 200, 50, 0, 1234.5, 300, 100, 25.5, -10, 5000);
        INSERT INTO "MarginReport" SELECT 'T1', 'G1', 2, 12, 'BSE', 'P' || lpad(n::text, 2, '0'), n, 0, 0, 0, n, 0, 0, 0, 0, n
            FROM generate_series(1, 12) n""")


def open_page(url=OPEN, agent="Mozilla/5.0 (X11; Linux x86_64)"):
    session = requests.Session()
    session.headers["User-Agent"] = agent
    return session, session.get(url)


def postback(session, response, **data):
    """Posts the form back with its hidden fields, checked radio and enabled select, as a browser does"""
    form = {}
    for tag in re.findall(r"<input [^>]*>", response.text):
        a = dict(re.findall(r'(\w+)="([^"]*)"', tag))
        if a["type"] == "hidden" or (a["type"] == "radio" and "checked" in a):
            form[a["name"]] = html.unescape(a.get("value", ""))
    select = re.search(r'<select name="(\w+)" id="\w+">(.*?)</select>', response.text, re.S)
    if select and "<option" in select[2]:
        options = re.findall(r'<option (selected="selected" )?value="(\w+)"', select[2])
        form[select[1]] = next((v for s, v in options if s), options[0][1])
    form.update(data)
    return session.post(response.url, data=form)


def submit(session, response, **data):
    return postback(session, response, btnSubmit="Submit", **data)


def queued():
    return set(glob.glob(os.path.join(APP_DATA, "RMSQueue", "*")))


def cells(response, grid):
    """The rows of the grid, each a list of (css class, text)"""
    table = re.search(r'id="%s_gvReport".*?</table>' % grid, response.text, re.S)
    return [re.findall(r'<t[dh](?: id="[^"]*")?(?: class="(\w+)")?[^>]*>([^<]*)</t[dh]>', row)
            for row in re.findall(r"<tr.*?</tr>", table[0], re.S)] if table else []
