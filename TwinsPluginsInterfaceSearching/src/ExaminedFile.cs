using System;

namespace Twins.PluginsInterface.Searching
{
  /// <summary>
  /// Файл, который анализируют плагины
  /// </summary>
  public class ExaminedFile : IDisposable
  {
    private string path;

    public ExaminedFile(string path)
    {
      this.path = path;
    }

    /// <summary>
    /// Полный путь к файлу
    /// </summary>
    public string Path
    {
      get { return path; }
    }

    /// <summary>
    /// Файл сам ничего не держит открытым; плагины закрывают то, что открыли
    /// </summary>
    public void Dispose()
    {
    }
  }
}
