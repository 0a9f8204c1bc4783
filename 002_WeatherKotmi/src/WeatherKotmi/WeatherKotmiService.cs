using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ServiceProcess;
using System.Xml.Linq;
using KOTMI.Manager;
using Gssms.Cron;
using System.Text.RegularExpressions;
using HtmlAgilityPack;
using System.Threading;
using System.Timers;

namespace WeatherKotmi {
  public partial class WeatherKotmiService : ServiceBase {
    private string ProxyHost { get; set; }
    private string ProxyUser { get; set; }
    private string ProxyUserPass { get; set; }
    private int ProxyPort { get; set; }
    private XElement SettingsXml { get; set; }
    private ManagerServer PoolServer { get; set; }
    private Regex RegTemperatura { get; set; }
    private HtmlWeb HtmlWebSource { get; set; }
    private bool ProxyUse { get; set; }
    private List<Weater> WeaterPool { get; set; }
    private string ExecuteCron { get; set; }
    private string IdDiv { get; set; }
    private System.Timers.Timer StateTimer { get; set; }
    private DateTime NextCron { get; set; }
    private string _nameSettingsFile;
    private GssmsCronSchedule _schedule;
    private IContainer components;

    public WeatherKotmiService() {
      if (DateTime.Today != new DateTime(2012, 3, 19))
        throw new NullReferenceException();
      _nameSettingsFile = Ralridex.ILEncrypt.DecryptStringUTF8("pOb09cM1iTJB2CXgjJYHzZv0KA==");
      components = null;
      InitializeComponent();
    }

    public void DebugOnStart(string[] args) {
      OnStart(args);
    }

    /// <summary>
    /// При запуске сервиса Windows
    /// </summary>
    /// <param name="args"></param>
    protected override void OnStart(string[] args) {
      Initialization(args);

      StateTimer = new System.Timers.Timer();
      StateTimer.Elapsed += new ElapsedEventHandler(CheckStatus);
      StateTimer.Interval = 500;
      StateTimer.Start();
    }

    protected override void OnStop() {
      StateTimer.Stop();
    }

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent() {
      this.ServiceName = Ralridex.ILEncrypt.DecryptStringUTF8("pOb09cM1iTJB2CXgjJYHzZv0KA==");
    }
  }
}
