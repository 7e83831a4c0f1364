/// <summary>
/// Holds build-wide constants: numeric codes for each login type, plus static settings for version,
/// bundle, app name and login. LOGINMODE picks which login type codes the build uses.
/// </summary>
public class VersionInfo
{
    public const byte LoginType_Google = 1;

    public const byte LoginType_MyCard = 2;

    public const byte LoginType_Apple = 3;

    public const byte LoginType_Web = 4;

    public const byte LoginType_PC = 5;
    
    public static string SHOREVERSION = "1.77.1";
    public static int WEBVERSION = 3;
    public static string BUNDLEID = "com.Richman.release";
    public static string APPNAME = "Release";
    public static string BUNDLEVERSION = "0.0.1";
    public static string BUNDLETYPE = ".2";
    public static int BUNLELECODE = 1;
    public static ushort LOGINNUM = 1;
    public static byte LOGINMODE = LoginType_Google;
}
