/*
 * Shows a status text with an animated trailing ellipsis and keeps a loading indicator docked to
 * its left. Content can be assigned before Awake; it is stored and shown once Update runs.
 */
using UnityEngine;
using System;

public class OUINet : MonoBehaviour
{
	UILabel mText		=	null;
	
	OUILoading mLoading	=	null;

	string mContent		=	string.Empty;
	
	public string Content
	{
		set{ SetContent( value ); }
		get{ return mContent; }
	}
	
	void Awake()
	{
		mText		=	transform.Find( "Text" ).GetComponent<UILabel>();
		mLoading	=	transform.Find( "Loading" ).gameObject.AddComponent<OUILoading>();
	}

	void Start()
	{
		
	}
	
	void Update()
	{
		// The number of dots follows the wall-clock second and cycles every 3 s; the padding keeps
		// the suffix three characters long.
		int rIndex	=	( DateTime.Now.Second % 3 );
		
		if( rIndex == 0 )
			mText.text	=	mContent + ".  ";
		else
		if( rIndex == 1 )
			mText.text	=	mContent + ".. ";
		else
		if( rIndex == 2 )
			mText.text	=	mContent + "...";
		
		int mDockX		=	(int)mText.transform.localPosition.x;
		int mLength		=	(int)mText.width;
		
		// Places the indicator its text width plus 25 left of the text's x: x 100 and width 200
		// give -125.
		mLoading.transform.localPosition	=	new Vector3( mDockX - mLength - ( 30 - 5 ), 0f, 0f );
	}
	
	void SetContent( string vContent )
	{
		mContent	=	vContent;
		
		if( mText == null )
			return;
		
		mText.text	=	mContent;
		
		if( mLoading == null )
			return;
		
		int mDockX		=	(int)mText.transform.localPosition.x;
		int mLength		=	(int)mText.width;
		
		mLoading.transform.localPosition	=	new Vector3( mDockX - mLength - ( 30 - 5 ), 0f, 0f );
	}
}
