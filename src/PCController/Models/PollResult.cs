/*
 * One row of the Poll view, with a node id and type fixed at construction and settable counts of
 * sent messages and failures plus the last value.
 */
namespace Pridevex.PCController.Models
{
	/// <summary>
	/// One polled node as the Poll view shows it.
	/// </summary>
	public class PollResult
	{
		#region Variables

		private byte mId;
		private string mType;
		private int mSent;
		private int mFailures;
		/// <summary>
		/// Starts as an empty string rather than null, so the value is blank until the first one is
		/// set.
		/// </summary>
		private string mLastValue = "";

		#endregion //Variables

		public PollResult(byte id, string type)
		{
			mId = id;
			mType = type;
		}

		#region Properties

		public byte Id
		{
			get { return mId; }
		}

		public string Type
		{
			get { return mType; }
		}

		public int Sent
		{
			get { return mSent; }
			set { mSent = value; }
		}

		public int Failures
		{
			get { return mFailures; }
			set { mFailures = value; }
		}

		public string LastValue
		{
			get { return mLastValue; }
			set { mLastValue = value; }
		}

		#endregion //Properties
	}
}
