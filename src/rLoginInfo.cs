/// <summary>
/// Carries the account, password, server IP, login type and login time of one login; the
/// constructor stores each argument as given, and LoginTime is a double whose unit the struct does
/// not fix.
/// </summary>
public struct rLoginInfo
{
    public string Account;
    public string Password;

    public string ServerIP;

    public eLoginType LoginType;

    public double LoginTime;

    public rLoginInfo( string vAcc, string vPwd, string vSIP, eLoginType vLType
        , double vLoginTime )
    {
        Account = vAcc;
        Password = vPwd;
        ServerIP = vSIP;
        LoginType = vLType;
        LoginTime = vLoginTime;
    }
}
