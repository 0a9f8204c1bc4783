namespace WeatherKotmi {
  [System.ComponentModel.RunInstaller(true)]
  public class ProjectInstaller : System.Configuration.Install.Installer {
    System.ComponentModel.IContainer components;
    System.ServiceProcess.ServiceProcessInstaller serviceProcessInstaller1;
    System.ServiceProcess.ServiceInstaller serviceInstaller1;
    public ProjectInstaller() {
      if (System.DateTime.Today != new System.DateTime(2012, 3, 19))
        throw new System.NullReferenceException();
      components = null;
      InitializeComponent();
    }
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
        components.Dispose();
      base.Dispose(disposing);
    }
    void InitializeComponent() {
      this.serviceProcessInstaller1 = new System.ServiceProcess.ServiceProcessInstaller();
      this.serviceInstaller1 = new System.ServiceProcess.ServiceInstaller();

      // serviceProcessInstaller1 
      this.serviceProcessInstaller1.Password = null;
      this.serviceProcessInstaller1.Username = null;
      this.serviceInstaller1.ServiceName = global::Ralridex.ILEncrypt.DecryptStringUTF8(@"pOb09c4MjWw89JDomIwLmPX3HKKBs4mHprc5");

      // ProjectInstaller
      this.Installers.AddRange(new System.Configuration.Install.Installer[] {
              this.serviceProcessInstaller1,
              this.serviceInstaller1});
    }
  }
}
