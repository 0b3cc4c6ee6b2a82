/*
 * Splits log text into records of five separator-terminated fields (timestamp, thread, severity,
 * logger, message) followed by CR LF. Parse moves a cursor over the text through
 * readCurrentElement and readLineBreak, which share the text and position fields, so one instance
 * must not parse two texts at once. Parsing stops at the first malformed record and returns the
 * records read before it.
 */
using System;
using System.Collections.Generic;
using ELDALIN.LogSharp.Common;

namespace ELDALIN.LogSharp.Services
{
  internal class MessageParser
  {
    private int mCurrentPosition;
    private readonly ILogMessageFormat mFormat;
    private String mText;

    public MessageParser(ILogMessageFormat pFormat)
    {
      if (pFormat == null) { throw new ArgumentNullException("pFormat"); }
      mFormat = pFormat;
    }

    public IList<ILogMessage> Parse(String pText, int pMessageStartIndex, out bool pIsSuccessfull)
    {
      if (pText == null) { throw new ArgumentNullException("pText"); }

      // Only an initial capacity guess; the list grows as needed.
      var result = new List<ILogMessage>(pText.Length / 150);
      pIsSuccessfull = true;
      if (pText == String.Empty) { return result; }

      mText = pText;
      mCurrentPosition = 0;
      int msgIndex = pMessageStartIndex;

      do
      {
        String elementTimeStamp;
        pIsSuccessfull = readCurrentElement(out elementTimeStamp);
        if (!pIsSuccessfull) { break; }

        String elementThread;
        pIsSuccessfull = readCurrentElement(out elementThread);
        if (!pIsSuccessfull) { break; }

        String elementSeverity;
        pIsSuccessfull = readCurrentElement(out elementSeverity);
        if (!pIsSuccessfull) { break; }

        String elementLogger;
        pIsSuccessfull = readCurrentElement(out elementLogger);
        if (!pIsSuccessfull) { break; }

        String elementMessage;
        pIsSuccessfull = readCurrentElement(out elementMessage);
        if (!pIsSuccessfull) { break; }

        pIsSuccessfull = readLineBreak();
        if (!pIsSuccessfull) { break; }

        DateTime timeStamp = Helper.ParseTimeStamp(elementTimeStamp, Consts.TimeStampFormatString);
        // A MinValue result from Helper.ParseTimeStamp counts as an unparsable timestamp.
        if (timeStamp == DateTime.MinValue)
        {
          pIsSuccessfull = false;
          break;
        }

        // A severity not listed in the format's levels fails the whole parse, not just this
        // record.
        if (!mFormat.Levels.Contains(elementSeverity))
        {
          pIsSuccessfull = false;
          break;
        }

        var msg = new LogMessage(msgIndex);
        msg.Logger = elementLogger;
        msg.Message = elementMessage;
        msg.Severity = elementSeverity;
        msg.TimeStamp = timeStamp;
        msg.Thread = elementThread;
        result.Add(msg);
        msgIndex++;
      } while (mCurrentPosition < mText.Length);

      return result;
    }

    private bool readCurrentChar(out char pResult)
    {
      if (mCurrentPosition >= mText.Length)
      {
        pResult = Char.MinValue;
        return false;
      }
      pResult = mText[mCurrentPosition];
      mCurrentPosition++;
      return true;
    }

    /// <summary>
    /// Reads up to the next single separator and returns the text before it, leaving the cursor
    /// just after it. A doubled separator stays in the value: with S as separator, "aSSbSc" yields
    /// "aSSb" and leaves the cursor on c. Running out of text before a single separator fails.
    /// </summary>
    private bool readCurrentElement(out String pResult)
    {
      int startPos = mCurrentPosition;
      char ch;
      while (true)
      {
        bool hasMoreChars = readCurrentChar(out ch);
        if (!hasMoreChars)
        {
          pResult = null;
          return false;
        }

        if (ch == Consts.LogFieldSeperator)
        {
          hasMoreChars = readCurrentChar(out ch);
          if (hasMoreChars)
          {
            if (ch == Consts.LogFieldSeperator)
            {
              continue;
            }
            // Step back so the character after the separator starts the next element.
            mCurrentPosition--;
          }

          break;
        }
      }

      // Length leaves out the one trailing separator the cursor has passed.
      pResult = mText.Substring(startPos, mCurrentPosition - startPos - 1);
      return true;
    }

    /// <summary>
    /// Only CR LF is accepted; a lone LF, or a last record with no line break, fails.
    /// </summary>
    private bool readLineBreak()
    {
      char ch;
      bool hasMoreChars = readCurrentChar(out ch);
      if (!hasMoreChars) { return false; }

      if (ch != '\r') { return false; }

      hasMoreChars = readCurrentChar(out ch);
      if (!hasMoreChars) { return false; }

      if (ch != '\n') { return false; }

      return true;
    }
  }
}
