/*
 * Returns a string's text: Text2 only when GameInfo.LangKind is 2, and Text in every other case.
 */
using UnityEngine;

public class Data_String : TLoader<rString>
{
    public string GetTextByID( ushort iID, byte vKind = (byte)eTextKind.GameString )
    {
        rString vl = GetDataByKey(iID);

        switch( GameInfo.LangKind )
        {
            case 1: return vl.Text;
            case 2: return vl.Text2;
            case 3: return vl.Text;
        }

        return vl.Text;
    }
}
