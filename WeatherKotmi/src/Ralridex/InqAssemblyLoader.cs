using System;
using System.IO;
using System.Reflection;

namespace Ralridex {
  internal static class InqAssemblyLoader {
    /// <summary>
    /// Hooks AssemblyResolve so that an assembly carried as a manifest resource (named after the
    /// assembly, ending in .dll, under prefix where one is given) of host, or of this program where
    /// host is null, is loaded from that resource.
    /// </summary>
    public static void Init(Assembly host, string prefix) {
      host = host ?? Assembly.GetExecutingAssembly();
      AppDomain.CurrentDomain.AssemblyResolve += delegate(object sender, ResolveEventArgs e) {
        string file = (prefix ?? "") + new AssemblyName(e.Name).Name + ".dll";
        foreach(string name in host.GetManifestResourceNames()) {
          if(!name.EndsWith(file, StringComparison.OrdinalIgnoreCase)) continue;
          using(Stream s = host.GetManifestResourceStream(name)) {
            byte[] raw = new byte[s.Length];
            s.Read(raw, 0, raw.Length);
            return Assembly.Load(raw);
          }
        }
        return null;
      };
    }
  }
}
