/*
 * Holds the data passed with the search events and the record of a failed analysis. Every property
 * is set once in a constructor behind a private setter, so these objects do not change once raised
 * or stored.
 */
using System;

namespace Twins.PluginsInterface.Searching
{
  /// <summary>
  /// Файл, анализ которого завершился неудачей, и плагин, который ее вызвал
  /// </summary>
  public class FailedToAnalyzeItem
  {
    public FailedToAnalyzeItem(ExaminedFile file, SearchingPluginBase plugin, Exception exception)
    {
      File = file;
      Plugin = plugin;
      // Plugin is null when the failure came from a FoundMatch handler rather than a plugin, as
      // the launcher tests expect.
      Exception = exception;
    }

    public ExaminedFile File { get; private set; }
    public SearchingPluginBase Plugin { get; private set; }
    public Exception Exception { get; private set; }
  }

  public class SearchProgressEventArgs : EventArgs
  {
    public SearchProgressEventArgs(ExaminedFile file, int analyzed, int total)
    {
      File = file;
      Analyzed = analyzed;
      Total = total;
    }

    public ExaminedFile File { get; private set; }
    /// <summary>
    /// Analyzed counts the files done so far out of Total.
    /// </summary>
    public int Analyzed { get; private set; }
    public int Total { get; private set; }
  }

  public class SearchResultEventArgs : EventArgs
  {
    public SearchResultEventArgs(ExaminedFile file)
    {
      File = file;
    }

    public ExaminedFile File { get; private set; }
  }

  public class FailedSearchEventArgs : EventArgs
  {
    public FailedSearchEventArgs(SearchingPluginBase plugin, ExaminedFile file, Exception exception)
    {
      Plugin = plugin;
      File = file;
      Exception = exception;
    }

    public SearchingPluginBase Plugin { get; private set; }
    public ExaminedFile File { get; private set; }
    public Exception Exception { get; private set; }
  }
}
