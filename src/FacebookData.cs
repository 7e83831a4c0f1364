/// <summary>
/// Plain structs whose snake_case fields, such as first_name and is_silhouette, mirror Facebook
/// response shapes. Data nests as fInvite.data, an array of fFriend, then fFriend.picture, then
/// fPicture.data, then fPic.url. Unset strings and arrays stay null.
/// </summary>
public struct fApprequest
{
    public string[] to;
    public string request;
}

public struct fCancel
{
    public bool cancelled;
}

public struct fFriend
{
    public string id;
    public string name;
    public fPicture picture;
}

public struct fInvite
{
    public fFriend[] data;
}

public struct fMe
{
    public string id;
    public string first_name;
    public string gender;
    public string last_name;
    public string link;
    public string locale;
    public string name;
    public int timezone;
    public string updated_time;
    public bool verified;
}

public struct fPic
{
    public bool is_silhouette;
    public string url;
}

public struct fPicture
{
    public fPic data;
}
