using System.Collections.Generic;

namespace Twins.PluginsInterface.Searching
{
  /// <summary>
  /// Базовый класс плагина поиска: плагины передает вызывающий код
  /// </summary>
  public abstract class SearchingPluginBase
  {
    /// <summary>
    /// Проверяет, соответствует ли файл условиям поиска
    /// </summary>
    public abstract bool AnalyzeFile(ExaminedFile file, SearchParameters searchParameters, ProviderParameters providerParameters);
  }

  /// <summary>
  /// Собственные настройки плагина
  /// </summary>
  public class ProviderParameters : Dictionary<string, string>
  {
  }

  /// <summary>
  /// Плагин, его настройки и приоритет: плагины с большим приоритетом опрашиваются раньше
  /// </summary>
  public class ProviderInstance
  {
    public ProviderInstance(SearchingPluginBase plugin, ProviderParameters parameters, int priority)
    {
      Plugin = plugin;
      Parameters = parameters;
      Priority = priority;
    }

    public SearchingPluginBase Plugin { get; private set; }
    public ProviderParameters Parameters { get; private set; }
    public int Priority { get; private set; }
  }

  /// <summary>
  /// Условия поиска
  /// </summary>
  public class SearchParameters
  {
    /// <summary>
    /// Файл совпадает, когда с ним согласны все плагины; иначе достаточно одного
    /// </summary>
    public bool MatchAll { get; set; }

    /// <summary>
    /// Что ищет пользователь
    /// </summary>
    public string Text { get; set; }
  }
}
