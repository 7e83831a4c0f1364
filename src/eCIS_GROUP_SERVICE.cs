/// <summary>
/// Sub numbers of group 247 (eMSGSort.CIS_GROUP_SERVICE); the login prize reply comes back as 247/1.
/// </summary>
public enum eCIS_GROUP_SERVICE
{
    Login_Prize_Request = 1,
}
