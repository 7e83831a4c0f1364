/*
 * Contract for an object whose text can be set and read back.
 */
using System;

interface IBoard
{
    void SetText(String str);
    String GetText();
}
