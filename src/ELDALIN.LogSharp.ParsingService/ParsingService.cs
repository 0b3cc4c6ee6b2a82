/*
 * Checks its arguments and builds a page reader over the file, giving each reader its own new
 * MessageParser, so the parser's cursor state is not shared between readers.
 */
using System;
using ELDALIN.LogSharp.Common;

namespace ELDALIN.LogSharp.Services
{
  /// <summary>
  ///   Simple message parser.
  /// </summary>
  public class ParsingService : IParsingService
  {
    #region IParsingService Members

    /// <inheritdoc />
    public ILogPageReader CreatePageReader(String pPath, ILogMessageFormat pFormat)
    {
      if (pPath == null) { throw new ArgumentNullException("pPath"); }
      if (pFormat == null) { throw new ArgumentNullException("pFormat"); }
      var parser = new MessageParser(pFormat);
      return new LogPageReader(pPath, parser);
    }

    #endregion
  }
}
