using System.Diagnostics;
using System.Threading;
using Galdalin.ReportBuilder.SQLSMO;
using Xunit;

public class Tests
{
    [Fact]
    public void ListsTheServersThatAnswer()
    {
        System.Environment.SetEnvironmentVariable("SQLBROWSER_ADDRESS", "127.0.0.1");
        Process browser = Process.Start("python3", "../../../../stubs/sqlbrowser.py ALPHA BETA");
        // Gives the script time to start listening before the query goes out.
        Thread.Sleep(1000);
        string[] names = new GaldalinReportBuilderSQLSMO().GetServerNameListonNetwork();
        browser.Kill();
        Assert.Equal(new string[] { "ALPHA", "BETA" }, names);
    }
}
