using System;
using System.Text;

namespace Ralridex {
  internal class ILEncrypt {
    public static string DecryptStringFast(string str) {
      if(str == null || str.Length == 0) return str;
      char[] t = str.ToCharArray();
      for(int i=0; i<t.Length; i++) t[i] = (char)(t[i] - (5725+i));
      return new String(t);
    }
    public static string DecryptString(string str) {
      try{
        uint keyA1 = 591983395, keyA2 = 1916441025;
        byte[] l2 = Convert.FromBase64String(str);
        byte _b1 = 19;

        for(int i=0; i<l2.Length; i++) {
          keyA1 = ((uint)(keyA1 * 4343255U + _b1 + 5235457U) % 4294967294U);
          keyA2 = ((uint)(keyA2 * 5354354U + _b1 + 22646641U) % 4294967294U);

          l2[i] = (byte)(l2[i] - (byte)keyA2);
          l2[i] = (byte)(l2[i] ^ keyA1);
          _b1 = l2[i];
        }
        return Encoding.Unicode.GetString(l2);
      }
      catch{ return null; }
    }
    public static string DecryptStringUTF8(string str) {
      try{
        uint keyA1 = 591983395, keyA2 = 1916441025;
        byte[] l2 = Convert.FromBase64String(str);
        byte _b1 = 19;

        for(int i=0; i<l2.Length; i++) {
          keyA1 = ((uint)(keyA1 * 4343255U + _b1 + 5235457U) % 4294967294U);
          keyA2 = ((uint)(keyA2 * 5354354U + _b1 + 22646641U) % 4294967294U);

          l2[i] = (byte)(l2[i] - (byte)keyA2);
          l2[i] = (byte)(l2[i] ^ keyA1);
          _b1 = l2[i];
        }
        return Encoding.UTF8.GetString(l2);
      }
      catch{ return null; }
    }
  }
}
