/*
 * Enumerations used for analytics calls. Each begins with Undefined at zero, and only
 * GAErrorSeverity pins explicit values from 0 to 5.
 */
namespace GameAnalyticsSDK
{
	public enum GAErrorSeverity
	{
		Undefined	= 0,
		Debug		= 1,
		Info		= 2,
		Warning		= 3,
		Error		= 4,
		Critical	= 5
	}

	public enum GAGender
	{
		Undefined,
		male,
		female
	}

	public enum GAProgressionStatus
	{
		Undefined,
		Start,
		Complete,
		Fail
	}

	public enum GAResourceFlowType
	{
		Undefined,
		Source,
		Sink
	}
}
