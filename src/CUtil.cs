/*
 * Static utilities: reading the build time stamped in an assembly file, deleting files by pattern,
 * and opening a mail draft filled with device details. The methods share no state.
 */
using UnityEngine;
public class CUtil
{	
	// 取得開發時間
	public static System.DateTime GetBuildDate()
	{
		string filePath;
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android )
		{
			filePath = System.Reflection.Assembly.GetEntryAssembly ().Location;
		}else{
			filePath = System.Reflection.Assembly.GetCallingAssembly().Location;
		}
		// Per the PE file format, offset 60 of the DOS header holds the position of the PE header,
		// and the linker time stamp sits 8 bytes after it. Both must fall within the first 2048
		// bytes read below.
		const int c_PeHeaderOffset = 60;
		const int c_LinkerTimestampOffset = 8;
		byte[] b = new byte[2048];
		System.IO.Stream s = null;
		
		try
		{
			s = new System.IO.FileStream(filePath, System.IO.FileMode.Open, System.IO.FileAccess.Read);
			s.Read(b, 0, 2048);
		}
		finally
		{
			if (s != null)
			{
				s.Close();
			}
		}
		
		int i = System.BitConverter.ToInt32(b, c_PeHeaderOffset);
		// For example, if offset 60 holds 128, the time stamp is read from bytes 136 to 139 as
		// seconds since the Unix epoch.
		int secondsSince1970 = System.BitConverter.ToInt32(b, i + c_LinkerTimestampOffset);
		
		System.DateTime buildTime = new System.DateTime(1970, 1, 1, 0, 0, 0);
		
		buildTime = buildTime.AddSeconds(secondsSince1970);
		//修改為依照本地目前時區來顯示
		buildTime = buildTime.AddHours(System.TimeZone.CurrentTimeZone.GetUtcOffset(buildTime).TotalHours);
		
		return buildTime;
	}
	//被MailManager呼叫，用來清空存檔
	public static void RemoveAllFile( string path, string searchpattern )
	{
		// Directory.GetFiles searches only the top directory, so subfolders are kept; any delete
		// error stops the loop with an exception.
		string[] files = System.IO.Directory.GetFiles(path, searchpattern);
		foreach(string item in files)
		{
			System.IO.File.Delete(item);
		}
	}

    //被MailManager呼叫，用來送MAIL
    public static void SendMail( string url, string device_info, string device_info_note )
    {        
        string body;
        string lbr = "\n";
        // The leading blank lines leave room for the user's own message above the device report.
        body = lbr + lbr + lbr + lbr + lbr + lbr + "===== " + device_info + " =====" + lbr +
                 device_info_note + lbr +          
                 "Device type: " + SystemInfo.deviceType.ToString() + lbr +
                 "Device model: " + SystemInfo.deviceModel + lbr +
                 "Oerating system: " + SystemInfo.operatingSystem + lbr +                 
                 "Processor type: " + SystemInfo.processorType + lbr +
                 "Processor count: " + SystemInfo.processorCount.ToString() + lbr +
                 "Graphics device: " + SystemInfo.graphicsDeviceName + lbr +
                 "Graphics vendor: " + SystemInfo.graphicsDeviceVendor + lbr +
                 "Graphics memory: " + SystemInfo.graphicsMemorySize.ToString() + lbr +
                 "System memory: " + SystemInfo.systemMemorySize.ToString() + lbr +
                 "===== " + device_info + " =====";

               
        // EscapeURL turns spaces into '+', which a mailto URI does not read as a space, so they
        // are swapped for %20. Here url is the recipient address.
        string uriString = "mailto:" + url + "?body=" + UnityEngine.WWW.EscapeURL(body).Replace("+", "%20");  
        UnityEngine.Application.OpenURL(uriString); 
	}

    //拷貝角色檔使用，用來修正JSON資料
    static string EscapeString(string input)
    {
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        sb.Append("\"");
        foreach (var c in input)
        {
            switch (c)
            {
                case '\"':
                    sb.Append("\\\"");
                    break;
                case '\\':
                    sb.Append("\\\\");
                    break;
                case '\n':
                    sb.Append("\\n");
                    break;
                case '\r':
                    sb.Append("\\r");
                    break;
                case '\t':
                    sb.Append("\\t");
                    break;
                case '\b':
                    sb.Append("\\b");
                    break;
                case '\f':
                    sb.Append("\\f");
                    break;
                default:
                    int i = (int)c;
                    if (i < 32 || i > 127)
                    {
                        sb.AppendFormat("\\u{0:X04}", i);
                    }
                    else
                    {
                        sb.Append(c);
                    }
                    break;
            }
        }
        sb.Append("\"");

        return sb.ToString();
    }
}
