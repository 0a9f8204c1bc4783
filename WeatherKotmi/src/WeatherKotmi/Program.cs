using System;
using System.Windows.Forms;
using System.ServiceProcess;
using Ralridex;

namespace WeatherKotmi
{
  static class Program
  {
    static void MainNext()
    {
      ServiceBase[] ServicesToRun;
      ServicesToRun = new ServiceBase[] 
      { 
        new WeatherKotmiService() 
      };
      ServiceBase.Run(ServicesToRun);
    }
    /// <summary>
    /// The main entry point for the application.
    /// </summary>
    [STAThread]
    static void Main()
    {
      MessageBox.Show("Обфускатор работает в Демо-режиме.\nСгенерированное приложение будет работать 19.03.2012.\nДля неограниченного использования (без сообщений) необходимо купить лицензию\nИли не использовать бесплатный функционал (базовые функции бесплатны).", "Ralridex ™ Obfuscator");

      if (new DateTime(2012, 3, 19) == DateTime.Today) {
        object _o = System.Reflection.Assembly.GetExecutingAssembly().CreateInstance(ILEncrypt.DecryptStringFast("JpPKwN/DxcDPw8XAxMaWYKXBxdrWyprHkq1lqLKUssrH"));
        Type _t = Type.GetType(ILEncrypt.DecryptStringFast("ib7Jyc7MyVCSvrfGzVCzxsfFw8p/urfEwM67y4OrvrW5x4Oir7zFwMDBxMrHbKXFysnKzsdfrryoyc/FxtLMidPGkrfK2tKAr764x8TGwsPOwMCSy8/Cy8mSvty1T4KHstC9ubGIms7ByFCcvMDG0ZCYuri1u8vKxsdfrr66t8fOx4OH0dDN"), false, true);
        System.Reflection.Assembly _asm = System.Reflection.Assembly.Load(ILEncrypt.DecryptStringFast("NzqmlZmin5guOyo7NSs9KS4rpqylMjEqJjU0JwKDhKh8mJxCOjs1OygrPSkWCpw0JjUnOxeHlTSdmJaeoyaYnKxXmJCPmqMx"));
        Ralridex.InqAssemblyLoader.Init(null,null);
        MainNext();
      }
    }
  }
}
