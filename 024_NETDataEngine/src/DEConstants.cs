/*
 * Defines three enums with explicit zero-based values for contact type, contact reason and bulk
 * masks.
 */
namespace NETDataEngine
{
	public enum CustomerContactType
	{
		CONTACT_IM = 0,
		CONTACT_VOIP = 1
	}

	public enum CustomerContactReason
	{
		REASON_TRADING_ACCOUNTS = 0,
		REASON_TECHNICAL = 1
	}

	public enum BulkMasks
	{
		MULTINAMES = 0,
		MULTIKEYS = 1,
		MULTIVALUES = 2,
		MULTIALL = 3
	}
}
