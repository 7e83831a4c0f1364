/*
 * Wraps the billing detail entries in a single array field named ProductItemPriceList.
 */
using System.Xml.Serialization;
using System.Xml.XPath;
//************************************
public class rMyCardBillingInfo
{
	public rMyCardBillingDetail[] ProductItemPriceList;         
}
