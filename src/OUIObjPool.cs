/*
 * Recycles copies of one prefab, each wrapped in a FlyChip with its GameObject and UISprite. Set
 * Item, PoolNumber and PoolParent, then run Init to pre-create and park that many copies.
 * GetGameObj hands out a queued copy or makes a new one. DeletGameObj hands a copy back, at once
 * or after a delay, into a list that Update re-parks and re-queues. While IsStartDelet is set,
 * Update destroys one surplus copy per frame until the pool is back to its initial size.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class OUIObjPool : MonoBehaviour 
{
	private bool IsDeletTime = false;
	private GameObject	Item_Obj;
	private int Number_Obj;
	private int InitNumber;
	private GameObject	PoolArea;
	private Queue<FlyChip> m_pool;
	private List<FlyChip> List_RecObj;

	public GameObject	 Item
	{
		set{Item_Obj=value;}
	}
	
	public int PoolNumber
	{ 
		set{SetPoolNumber(value);}
	}
	
	public GameObject	PoolParent
	{
		set{PoolArea = value;}
	}
	public Queue<FlyChip> Pool
	{
		get{return m_pool;}
	}

	public bool IsStartDelet
	{
		set{IsDeletTime = value;}
	}

	#region Function
	private void Awake()
	{
		List_RecObj	= new List<FlyChip>();
		m_pool = new Queue<FlyChip>();
	}
	private void Update()
	{
		for(int i=0;i<List_RecObj.Count;++i)
		{
			FlyChip vObj = List_RecObj[i];
			List_RecObj.Remove(vObj);    
			HideObj(vObj);
		}

		if(IsDeletTime)
		{
			// One per frame down to InitNumber; e.g. 25 queued with InitNumber 20 takes five
			// frames.
			if(m_pool.Count>InitNumber)
			{
				Destroy(m_pool.Dequeue().Chip);
			}
		}
	}
	#endregion

	#region UseFunction
	public IEnumerator Init()
	{
		for(int i=0;i<Number_Obj;++i)
		{
			FlyChip vObj = InstanChip();
			vObj.Chip.name = "PoolObj" + i;
			HideObj(vObj);									
		}
		yield return m_pool;
	}
	public FlyChip GetGameObj()
	{
		FlyChip vObj = null;
		if(m_pool.Count<=0)
		{
			vObj = InstanChip();
			vObj.Chip.name = "PoolObj" + Number_Obj;
			Number_Obj++;
			// Past the initial count Number_Obj only feeds names and wraps to 0 at 10000, so names
			// can repeat.
			if(Number_Obj>=10000){Number_Obj=0;}
		}
		else
		{
			vObj = m_pool.Dequeue();
		}

		return vObj;
	}
	private FlyChip InstanChip()
	{
		GameObject obj =  GameObject.Instantiate(Item_Obj) as GameObject;
		return new FlyChip(obj,obj.GetComponent<UISprite>());
	}
	private void SetPoolNumber(int vNum)
	{
		Number_Obj = vNum;
		InitNumber = vNum;
	}

	public void DeletGameObj(FlyChip vObj,float vTime=0)
	{
		if(vTime>0)
		{
			GameInfo.CoroutineMgr.StartCoroutine(GoInRecList(vObj,vTime));
		}
		else
		{
			GoInRecList(vObj);
		}
	}

	IEnumerator GoInRecList(FlyChip vObj,float vTime)
	{
		yield return new WaitForSeconds(vTime);
		GoInRecList(vObj);
	}
	private void GoInRecList(FlyChip vObj)
	{
		List_RecObj.Add(vObj);
	}
	private void HideObj(FlyChip vObj)
	{
		vObj.Parent = PoolArea;
		// Parked copies go under PoolArea at (2000, 2000) with unit scale before being queued
		// again.
		vObj.Chip.transform.localPosition =new Vector3(2000,2000,0);
		vObj.Chip.transform.localScale =new Vector3(1,1,1);
		vObj.isUse = false;
		m_pool.Enqueue(vObj);
	}
	#endregion

	public class FlyChip
	{
		private GameObject Obj_chip;
		private GameObject Obj_parent;
		public bool isUse;
		public UISprite Sprite;
		
		public GameObject Chip
		{
			set{Obj_chip=value;}
			get{return Obj_chip;}
		}
		
		public GameObject Parent
		{
			set{SetParent(value);}
			get{return Obj_parent;}
		}
		
		public FlyChip(GameObject vObj,UISprite vSprite)
		{
			Chip = vObj;
			Sprite = vSprite;
			isUse = false;
		}
		
		private void SetParent(GameObject vObj)
		{
			Obj_parent = vObj;
			Chip.transform.SetParent(vObj.transform);		
		}
	}
}
