using System;
using System.IO;
using DradeRel;
using Xunit;

public class DradeRelTests
{
    [Fact]
    public void EventConnReachesTheClientBracketedOnObjEvn()
    {
        string log = Path.GetTempFileName();
        Environment.SetEnvironmentVariable("MDVCLI_LOG", log);
        try
        {
            using (RALRONORNet client = new RALRONORNet())
            {
                client.ObjEvn = 7;
                client.EventConn("Alarm", "Level 2");
            }
            Assert.Equal(new[] { "mMDVCliBlockBeg 7", "mMDVCliConn 7 Alarm Level 2", "mMDVCliBlockEnd 7 1 1" }, File.ReadAllLines(log));
        }
        finally
        {
            Environment.SetEnvironmentVariable("MDVCLI_LOG", null);
            File.Delete(log);
        }
    }

    [Fact]
    public void DisposeLeavesTheClientNotConnected()
    {
        RALRONORNet client = new RALRONORNet();
        client.IsConnect = true;
        client.Dispose();
        Assert.False(client.IsConnect);
    }
}
