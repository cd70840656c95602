/*
 * Adds nothing to UserLayerErrorCategory; only the type distinguishes it.
 */
using LorviRix.Contract.Attributes;
using System;
using System.Runtime.Serialization;

namespace LorviRix.Contract.Results
{
    [Serializable, DataContract]
    public class UplLoadFailedCategory : UserLayerErrorCategory
	{
	}
}
