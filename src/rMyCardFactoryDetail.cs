/*
 * One factory entry with its id, name, price, service id and type description; FactoryTypePriority
 * is a string, while FactoryPriority is an int.
 */
using System.Xml.Serialization;
using System.Xml.XPath;
//************************************

public class rMyCardFactoryDetail
{
	public string FactoryId;             
	public int FactoryPriority;      
	public string FactoryName;           
	public int Price;                    
	public string StoreProductServiceId; 
	public string FactoryTypeDesc;       
	public string FactoryTypePriority;   
}
