/*
 * Holds records of type T keyed by the string form of each record's ID field. The records are
 * loaded from a byte buffer that is passed through Tools.XOR and then read as UTF-8 JSON. The text
 * is parsed twice, into T[] and into JsonData[], and element i of each is paired so the key comes
 * from the raw JSON and the value from the typed array. Int-key lookups convert the int to its
 * string form before searching.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

using UnityEngine;



using LitJson;

#region Loader Base
/// <summary>
/// Base
/// </summary>
public class TLoader<T>
{
	//========================================================================//
	#region Data
	private Dictionary<string, T> mDataList = new Dictionary<string, T>();
	public Dictionary<string, T> DataList
	{
		get
		{ return mDataList; }
		set
		{ mDataList = value; }
	}
	/// <summary>
	/// Count
	/// </summary>
	public int Count
	{
		get
		{ return mDataList.Count; }
	}
	#endregion Data
	//========================================================================//

	/// <summary>
	/// 讀取檔案
	/// </summary>
	/// <param name="vByteArray">XOR</param>
	public void LoadJson( byte[] vByteArray )
	{
		vByteArray = Tools.XOR( vByteArray, 0 );

		//----Stream讀取檔案
		using( MemoryStream memoryStream = new MemoryStream( vByteArray ) )
		{
			using( StreamReader reader = new StreamReader( memoryStream, Encoding.UTF8 ) )
			{
				GameInfo.DebugMsg( "Load File: " + typeof( T ) );
				string lJsonStr = reader.ReadToEnd();
				// A JSON array with no elements, ignoring surrounding whitespace, returns here and
				// leaves the table unchanged.
				if( lJsonStr.Trim() == "[]" )
				{
					return;
				}

				LoadJson( lJsonStr );
			}
		}
		//----
	}


	private void LoadJson( string vJsonStr )
	{
		T[] lArray;
		JsonData[] lJsonClip;

		// Both parses read the same string, so index i refers to the same JSON element in lArray
		// and lJsonClip.
		lArray = Tools.DeserializeObject<T[]>( vJsonStr );
		lJsonClip = Tools.DeserializeObject<JsonData[]>( vJsonStr );

		//----檢查第一筆的ID欄位
		try
		{
			// Only the first element is checked for an ID field; the other elements are read
			// without this check in the loop below.
			string lL = lJsonClip[0]["ID"].ToString();
			if( lL == null || lL == "" )
			{
				GameInfo.DebugMsg( "Type Error, No ID Field" );
				return;
			}
		}
		catch
		{
			GameInfo.DebugMsg( "Type Error, No ID Field" );
		}
		//----

		for( int i = 0; i < lArray.Length; i++ )
		{
			// Dictionary.Add throws on a duplicate key, so two records with the same ID, or
			// loading again over an ID already in the table, raises an exception.
			mDataList.Add( lJsonClip[i]["ID"].ToString(), lArray[i] );
		}

		lArray = null;
		lJsonClip = null;
	}


	/// <summary>
	/// 是否存在
	/// </summary>
	/// <param name="vKey"></param>
	/// <returns></returns>
	public bool IsExist( int vKey )
	{
		return IsExist( vKey.ToString() );
	}
	/// <summary>
	/// 是否存在
	/// </summary>
	/// <param name="vKey"></param>
	/// <returns></returns>
	public bool IsExist( string vKey )
	{
		//----查詢是否有Key的值
		if( mDataList.ContainsKey( vKey ) )
		{
			return true;
		}
		return false;
		//----
	}

	/// <summary>
	/// 取數量
	/// </summary>
	/// <returns></returns>
	public int GetCount()
	{
		return mDataList.Count;
	}


	/// <summary>
	/// 依Key撈取數值
	/// </summary>
	/// <param name="vKey"></param>
	/// <returns></returns>
	public T GetDataByKey( int vKey )
	{
		return GetDataByKey( vKey.ToString() );
	}

	/// <summary>
	/// 依Key撈取數值
	/// </summary>
	/// <param name="vKey"></param>
	/// <returns></returns>
	public T GetDataByKey( string vKey )
	{
		T lValue;
		lValue = default( T );
		if( mDataList.TryGetValue( vKey, out lValue ) )
		{
			return lValue;
		}
		// A missing key returns default(T), which is null when T is a reference type.
		return default( T );
	}


	/// <summary>
	/// 依Data撈取Key
	/// </summary>
	/// <param name="vData"></param>
	/// <returns></returns>
	public string GetKeyByData( T vData )
	{
		string lKey = string.Empty;
		if( mDataList.TryGetKey( vData, out lKey ) )
		{
			return lKey;
		}
		return string.Empty;
	}


	/// <summary>
	/// 依Index撈取數值
	/// </summary>
	/// <param name="vIndex"></param>
	/// <returns></returns>
	public T GetDataByIndex( int vIndex )
	{
		int lIndex = 0;
		// This walks the dictionary in enumeration order, so cost grows with vIndex; a negative or
		// too-large index returns default(T).
		foreach( KeyValuePair<string, T> lKeyValue in mDataList )
		{
			if( lIndex == vIndex )
			{
				return lKeyValue.Value;
			}
			lIndex += 1;
		}
		return default( T );
	}

	/// <summary>
	/// 清空
	/// </summary>
	public virtual void Clear()
	{
		mDataList.Clear();
	}

	/// <summary>
	/// 釋放
	/// </summary>
	public virtual void Free()
	{
		mDataList.Clear();
		// After Free the table is null, so DataList must be assigned again before any other member
		// is used.
		mDataList = null;
	}

}
#endregion Loader Base
