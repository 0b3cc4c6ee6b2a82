/*
 * Opens a log page file for sequential reading and turns its text into messages through a
 * MessageParser. Each Read parses everything from the current stream position to the end and
 * appends it to a growing list, so a later Read picks up text written to the file since the
 * previous one. A parse failure closes the stream and marks the reader as failed for good.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ELDALIN.LogSharp.Common;

namespace ELDALIN.LogSharp.Services
{
  internal class LogPageReader : ILogPageReader
  {
    private readonly List<ILogMessage> mMessageList = new List<ILogMessage>(2000);
    private bool mIsError;
    private MessageParser mMessageParser;
    private readonly string mPath;
    private StreamReader mStreamReader;

    internal LogPageReader(String pPath, MessageParser pParser)
    {
      if (pPath == null) { throw new ArgumentNullException("pPath"); }
      if (pParser == null) { throw new ArgumentNullException("pParser"); }
      if (!File.Exists(pPath)) { throw new ArgumentException("Page file does not exist: " + pPath); }

      mPath = Path.GetFullPath(pPath);
      mMessageParser = pParser;
      // Sharing ReadWrite and Delete lets other processes keep writing to, or delete, the file
      // while it is open here.
      var stream = new FileStream(mPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete, 4096, FileOptions.SequentialScan);
      mStreamReader = new StreamReader(stream);
    }

    #region ILogPageReader Members

    /// <inheritdoc />
    public bool IsError
    {
      get { return mIsError; }
    }

    /// <inheritdoc />
    public IList<ILogMessage> MessageList
    {
      get { return mMessageList; }
    }

    /// <inheritdoc />
    public void Close()
    {
      if (mStreamReader != null)
      {
        mStreamReader.Dispose();
        mStreamReader = null;
      }
      mMessageParser = null;
    }

    /// <inheritdoc />
    public IList<ILogMessage> Read()
    {
      if (mStreamReader == null) { throw new InvalidOperationException("Page is already closed."); }
      if (mIsError) { throw new InvalidOperationException("Cannot continue read after error"); }

      String text = mStreamReader.ReadToEnd();
      bool success;
      // Indexes continue from the list: with 3 messages already read, the new batch starts at 4,
      // so indexes are 1-based across calls.
      IList<ILogMessage> newMessages = mMessageParser.Parse(text, mMessageList.Count + 1, out success);
      // Messages parsed before a failure are kept too, even though the reader then closes.
      mMessageList.AddRange(newMessages);

      if (!success)
      {
        mIsError = true;
        mStreamReader.Dispose();
        mStreamReader = null;
      }
      return newMessages;
    }

    #endregion
  }
}
