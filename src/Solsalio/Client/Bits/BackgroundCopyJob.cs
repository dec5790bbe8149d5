/*
 * Declares internal enumerations for Background Intelligent Transfer Service job priority, job
 * state, proxy usage and error context, each member carrying an explicit numeric value counting up
 * from zero.
 */
namespace Bits
{
	internal enum BG_JOB_PRIORITY
	{
		BG_JOB_PRIORITY_FOREGROUND = 0x0,
		BG_JOB_PRIORITY_HIGH = 0x1,
		BG_JOB_PRIORITY_NORMAL = 0x2,
		BG_JOB_PRIORITY_LOW = 0x3
	}

	/// <summary>
	/// The explicit numbers should stay as written so each member keeps the value of its matching
	/// native job state.
	/// </summary>
	internal enum BG_JOB_STATE
	{
		BG_JOB_STATE_QUEUED = 0x0,
		BG_JOB_STATE_CONNECTING = 0x1,
		BG_JOB_STATE_TRANSFERRING = 0x2,
		BG_JOB_STATE_SUSPENDED = 0x3,
		BG_JOB_STATE_ERROR = 0x4,
		BG_JOB_STATE_TRANSIENT_ERROR = 0x5,
		BG_JOB_STATE_TRANSFERRED = 0x6,
		BG_JOB_STATE_ACKNOWLEDGED = 0x7,
		BG_JOB_STATE_CANCELLED = 0x8
	}

	internal enum BG_JOB_PROXY_USAGE
	{
		BG_JOB_PROXY_USAGE_PRECONFIG = 0x0,
		BG_JOB_PROXY_USAGE_NO_PROXY = 0x1,
		BG_JOB_PROXY_USAGE_OVERRIDE = 0x2
	}

	internal enum BG_ERROR_CONTEXT
	{
		BG_ERROR_CONTEXT_NONE = 0x0,
		BG_ERROR_CONTEXT_UNKNOWN = 0x1,
		BG_ERROR_CONTEXT_GENERAL_QUEUE_MANAGER = 0x2,
		BG_ERROR_CONTEXT_QUEUE_MANAGER_NOTIFICATION = 0x3,
		BG_ERROR_CONTEXT_LOCAL_FILE = 0x4,
		BG_ERROR_CONTEXT_REMOTE_FILE = 0x5,
		BG_ERROR_CONTEXT_GENERAL_TRANSPORT = 0x6
	}
}
