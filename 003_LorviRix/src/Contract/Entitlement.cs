/*
 * Serializable pair of a domain NetBIOS name and a login name; ToString renders them quoted and
 * joined by a backslash.
 */
using System.Runtime.Serialization;

namespace LorviRix.Contract
{
	[DataContract]
	public class Entitlement
	{
		[DataMember]
		public string DomainNetBiosName { get; set; }

		[DataMember]
		public string UserLoginName { get; set; }

		public override string ToString()
		{
			// E.g. 'DOMAIN\username'
			return string.Format("'{0}\\{1}'", DomainNetBiosName, UserLoginName);
		}
	}
}
