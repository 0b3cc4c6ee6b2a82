/*
 * Holds the fields of one parsed log record. Only the index is fixed at construction; the other
 * fields are filled in afterwards by the parser, start as null, and the timestamp starts at
 * DateTime.MinValue.
 */
using System;
using ELDALIN.LogSharp.Common;

namespace ELDALIN.LogSharp.Services
{
  public class LogMessage : ILogMessage
  {
    /// <summary>
    /// Position of the record across the page, assigned by the parser and unchangeable afterwards.
    /// </summary>
    private readonly int mIndex;
    private string mLogger;
    private string mMessage;
    private string mSeverity;
    private DateTime mTimeStamp = DateTime.MinValue;
    private string mThread;

    public LogMessage(int pIndex)
    {
      mIndex = pIndex;
    }

    #region ILogMessage Members

    /// <inheritdoc />
    public int Index
    {
      get { return mIndex; }
    }

    /// <inheritdoc />
    public string Logger
    {
      get { return mLogger; }
      set { mLogger = value; }
    }

    /// <inheritdoc />
    public string Message
    {
      get { return mMessage; }
      set { mMessage = value; }
    }

    /// <inheritdoc />
    public string Severity
    {
      get { return mSeverity; }
      set { mSeverity = value; }
    }

    /// <inheritdoc />
    public string Thread
    {
      get { return mThread; }
      set { mThread = value; }
    }

    /// <inheritdoc />
    public DateTime TimeStamp
    {
      get { return mTimeStamp; }
      set { mTimeStamp = value; }
    }

    #endregion

    /// <summary>
    /// Prints only the index, so two records with the same index print alike whatever their
    /// content.
    /// </summary>
    public override string ToString()
    {
      return mIndex.ToString();
    }
  }
}
