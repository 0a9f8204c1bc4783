using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Net;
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

    /// <summary>
    /// Reads the settings: the file that _nameSettingsFile names beside the program, or args[0] where given
    /// </summary>
    private void Initialization(string[] args) {
      SettingsXml = XElement.Load(args != null && args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, _nameSettingsFile));
      XElement proxy = SettingsXml.Element("Proxy");
      ProxyUse = (bool)proxy.Attribute("Use");
      ProxyHost = (string)proxy.Attribute("Host");
      ProxyPort = (int)proxy.Attribute("Port");
      ProxyUser = (string)proxy.Attribute("User");
      ProxyUserPass = (string)proxy.Attribute("Password");
      ExecuteCron = (string)SettingsXml.Element("ExecuteCron");
      IdDiv = (string)SettingsXml.Element("IdDiv");
      WeaterPool = new List<Weater>();
      foreach (XElement weater in SettingsXml.Element("Weaters").Elements("Weater"))
        WeaterPool.Add(new Weater { UrlWeater = (string)weater.Attribute("Url"), IdArch = (int)weater.Attribute("IdArch"), NameArch = (string)weater.Attribute("NameArch") });
      RegTemperatura = new Regex(@"[-+]?\d+(?:[.,]\d+)?");
      HtmlWebSource = new HtmlWeb();
      PoolServer = new ManagerServer();
      _schedule = new GssmsCronSchedule(ExecuteCron);
      NextCron = _schedule.GetNextOccurrence(DateTime.Now);
    }

    /// <summary>
    /// On each tick: when the schedule is due, writes each source's temperature into its archive
    /// </summary>
    private void CheckStatus(object sender, ElapsedEventArgs e) {
      if (DateTime.Now < NextCron) return;
      // Moved before the run, so that a tick during a long run does not start it again.
      NextCron = _schedule.GetNextOccurrence(DateTime.Now);
      foreach (Weater weater in WeaterPool) {
        HtmlDocument page;
        try {
          page = ProxyUse ? HtmlWebSource.Load(weater.UrlWeater, ProxyHost, ProxyPort, ProxyUser, ProxyUserPass) : HtmlWebSource.Load(weater.UrlWeater);
        } catch (WebException) {
          continue;
        }
        HtmlNode div = page.GetElementbyId(IdDiv);
        Match temperatura = div == null ? Match.Empty : RegTemperatura.Match(div.InnerText);
        if (temperatura.Success)
          PoolServer.WriteValue(weater.IdArch, weater.NameArch, double.Parse(temperatura.Value.Replace(',', '.'), CultureInfo.InvariantCulture), DateTime.Now);
      }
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
