/*
 * One billed product entry with its item, amount, image, date, price, name and id, stored as plain
 * public fields.
 */
using System.Xml.Serialization;
using System.Xml.XPath;
//************************************

public class rMyCardBillingDetail {
	public string product;        
	public string item;           
	public int amount;            
	public string img;            
	public string cDate;     
	public int price;             
	public string name;           
	public int id;               
}
