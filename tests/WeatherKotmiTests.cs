using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using Ralridex;
using WeatherKotmi;
using Xunit;

public class WeatherKotmiServiceTests
{
    private const string WarmPage = "<html><body><div id=\"temp\">Now: -3,5 &deg;C</div></body></html>";

    // The service starts behind the expiry check: an instance that skipped its constructor, given its own settings file.
    // Runs it until the lines it wrote satisfy until, stops it, lets a run under way end and checks that no run follows.
    private static string[] RunService(string settings, Func<string[], bool> until)
    {
        string file = Path.GetTempFileName();
        File.WriteAllText(file, settings);
        StringWriter output = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(TextWriter.Synchronized(output));
        WeatherKotmiService service = (WeatherKotmiService)FormatterServices.GetUninitializedObject(typeof(WeatherKotmiService));
        Func<string[]> lines = () => output.ToString().Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
        try
        {
            service.DebugOnStart(new[] { file });
            for (int wait = 0; wait < 100 && !until(lines()); wait++)
                Thread.Sleep(100);
        }
        finally
        {
            typeof(WeatherKotmiService).GetMethod("OnStop", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(service, null);
            Thread.Sleep(1500);
        }
        int atStop = lines().Length;
        Thread.Sleep(1500);
        Console.SetOut(console);
        File.Delete(file);
        Assert.Equal(atStop, lines().Length);
        return lines();
    }

    private static string Settings(string proxy, params string[] sources)
    {
        return "<Settings>" + proxy + "<ExecuteCron>* * * * * *</ExecuteCron><IdDiv>temp</IdDiv><Weaters>" +
            string.Concat(sources.Select((url, i) => "<Weater Url=\"" + url + "\" IdArch=\"" + (i + 1) + "\" NameArch=\"Arch" + (i + 1) + "\" />")) +
            "</Weaters></Settings>";
    }

    [Fact]
    public void WritesEachReadableSourceOnScheduleSkipsTheOthersAndStopsOnStop()
    {
        TcpListener closed = new TcpListener(IPAddress.Loopback, 0);
        closed.Start();
        string closedUrl = "http://127.0.0.1:" + ((IPEndPoint)closed.LocalEndpoint).Port + "/";
        closed.Stop();
        using (PageServer server = new PageServer(new Dictionary<string, string> { { "/warm", WarmPage }, { "/plain", "<html><body>-7</body></html>" } }))
        {
            string[] lines = RunService(Settings("<Proxy Use=\"false\" Host=\"\" Port=\"0\" User=\"\" Password=\"\" />",
                closedUrl, server.Url("/plain"), server.Url("/warm")), l => l.Length >= 2);
            Assert.True(lines.Length >= 2, "two scheduled runs expected");
            Assert.All(lines, line => Assert.StartsWith("3 Arch3 -3.5 ", line));
        }
    }

    [Fact]
    public void ReadsThroughTheProxyWhenTheSettingsSaySo()
    {
        using (PageServer proxy = new PageServer(new Dictionary<string, string> { { "/warm", WarmPage } }))
        {
            string[] lines = RunService(Settings("<Proxy Use=\"true\" Host=\"127.0.0.1\" Port=\"" + proxy.Port + "\" User=\"\" Password=\"\" />",
                "http://weather.test/warm"), l => l.Length >= 2);
            Assert.NotEmpty(lines);
            Assert.All(lines, line => Assert.StartsWith("1 Arch1 -3.5 ", line));
            Assert.Contains(proxy.Requests, request => request.StartsWith("GET http://weather.test/warm "));
        }
    }

    [Fact]
    public void ExpiryCheckRefusesOffTheLicenceDate()
    {
        Assert.Throws<NullReferenceException>(() => new WeatherKotmiService());
        Assert.Throws<NullReferenceException>(() => new ProjectInstaller());
    }
}

public class WebPageRequestTests
{
    [Fact]
    public void BothRequestsReturnAPageInItsNamedCharsetWhole()
    {
        // WebPageRequest takes the charset that ends the content; WebPageRequest2 the last one named.
        const string page = "<p>Тёплый день, +5 °C</p>\ncharset=utf-8";
        using (PageServer server = new PageServer(new Dictionary<string, string> { { "/page", page } }))
        {
            Assert.Equal(page, new WebPageRequest(server.Url("/page")).Request());
            Assert.Equal(page, (string)new WebPageRequest2(server.Url("/page")));
        }
    }
}

public class InqFastStringTests
{
    [Fact]
    public void Searches()
    {
        Assert.True(InqFastString.InqStartsWith("weather today", "weather"));
        Assert.False(InqFastString.InqStartsWith("weather today", "today"));
        Assert.Equal(8, InqFastString.InqIndexOf("weather today", "today"));
        Assert.Equal(-1, InqFastString.InqIndexOf("weather today", "todays"));
        Assert.Equal(6, InqFastString.InqIndexOf("abcabcabc", "abc", 4));
        Assert.Equal(-1, InqFastString.InqIndexOf("abcabcabc", "abc", 7));
        Assert.Equal(3, InqFastString.InqIndexOf("abcabcabc", "abc", 1, 5));
        Assert.Equal(8, InqFastString.InqIndexOfCaseUnsensitive("Weather TODAY", "today"));
        Assert.Equal(6, InqFastString.InqLastIndexOf("abcabcabc", "abc"));
        Assert.Equal(-1, InqFastString.InqLastIndexOf("abcabcabc", "abd"));
    }
}
