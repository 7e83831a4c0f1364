/*
 * Holds the factory detail entries in a single array field named Table.
 */
using System.Xml.Serialization;
using System.Xml.XPath;
//************************************
public class rMyCardFactoryInfo
{
	public rMyCardFactoryDetail[] Table;         
}
