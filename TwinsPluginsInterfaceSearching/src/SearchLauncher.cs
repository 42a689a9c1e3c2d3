using System;
using System.Collections.Generic;
using System.Threading;
using System.Runtime.CompilerServices;
using Twins.General;

namespace Twins.PluginsInterface.Searching
{
  /// <summary>
  /// Класс, управляющий распределением файлов исполняемым плагинам.
  /// Он сообщает, что файлы для анализа загружены, анализ начат, завершен или прерван.
  /// Во время выполнения анализа он сообщает о том, что очередной файл анализирован или о том, что анализ данного файла завершился неудачей
  /// </summary>
  public sealed class SearchLauncher
  {
    private List<ExaminedFile> source = new List<ExaminedFile>();
    private List<ExaminedFile> match = new List<ExaminedFile>();
    private List<FailedToAnalyzeItem> fail = new List<FailedToAnalyzeItem>();
    private int threads = 1;
    private int analyzed = 0;

    public SearchLauncher()
    {
    }

    /// <summary>
    /// Создает экземпляр класса и загружает выборку файлов для анализа.
    /// Выборка формируется при помощи поиска по заданному списку путей и критериев
    /// </summary>
    /// <param name="paths">Массив из абсолютных путей папок, которые необходимо проанализировать</param>
    /// <param name="patterns">Массив условий поиска: подходящие файлы имеют должны им соответствовать</param>
    /// <param name="includeSubFolders">Указывает, включены ли в поиск вложенные папки</param>
    public SearchLauncher(string[] paths, string[] patterns, bool includeSubFolders)
    {
      LoadFiles(paths, patterns, includeSubFolders);
    }

    /// <summary>
    /// Создает экземпляр класса и загружает выборку файлов для анализа.
    /// Выборка формируется при помощи поиска по папке и заданным критериям
    /// </summary>
    /// <param name="path">Полный путь к папке, в которой происходит анализ</param>
    /// <param name="patterns">Массив условий поиска: подходящие файлы имеют должны им соответствовать</param>
    /// <param name="includeSubFolders">Указывает, включены ли в поиск вложенные папки</param>
    public SearchLauncher(string path, string[] patterns, bool includeSubFolders)
    {
      LoadFiles(path, patterns, includeSubFolders);
    }

    /// <summary>
    /// Создает экземпляр класса и загружает выборку файлов для анализа.
    /// Выборка формируется при помощи поиска по папке и заданным критериям
    /// </summary>
    /// <param name="path">Полный путь к папке, в которой происходит анализ</param>
    /// <param name="patterns">Строковое представление условий поиска, разделенных пробелом: подходящие файлы имеют должны им соответствовать</param>
    /// <param name="includeSubFolders">Указывает, включены ли в поиск вложенные папки</param>
    public SearchLauncher(string path, string patterns, bool includeSubFolders)
    {
      LoadFiles(path, patterns, includeSubFolders);
    }


    ~SearchLauncher()
    {
      // The finalizer calls CancelSearch, so a search that is still running is cancelled and its
      // threads are joined when this object is collected.
      CancelSearch();
    }

    /// <summary>
    /// Производит загрузку файлов для анализа
    /// </summary>
    /// <param name="path">Полный путь к папке, в которой происходит анализ</param>
    /// <param name="patterns">Строковое представление условий поиска, разделенных пробелом: подходящие файлы имеют должны им соответствовать</param>
    /// <param name="includeSubFolders">Указывает, включены ли в поиск вложенные папки</param>
    public void LoadFiles(string path, string patterns, bool includeSubFolders)
    {
      // Patterns are split on single spaces and empty entries are dropped, so "*.txt  *.doc"
      // yields two patterns. A pattern that contains a space cannot be expressed in this form.
      LoadFiles(path, patterns.Split(" ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries), includeSubFolders);
    }

    /// <summary>
    /// Производит загрузку файлов для анализа
    /// </summary>
    /// <param name="path">Полный путь к папке, в которой происходит анализ</param>
    /// <param name="patterns">Массив условий поиска: подходящие файлы имеют должны им соответствовать</param>
    /// <param name="includeSubFolders">Указывает, включены ли в поиск вложенные папки</param>
    public void LoadFiles(string path, string[] patterns, bool includeSubFolders)
    {
      // ClearAll leaves source null, so the list is rebuilt here. This overload replaces the
      // previous selection and does not append to it.
      ClearAll();
      List<string> foundFiles = Files.ListFilesRaw(path, patterns, includeSubFolders ? System.IO.SearchOption.AllDirectories : System.IO.SearchOption.TopDirectoryOnly);
      source = new List<ExaminedFile>();
      foreach (string curFile in foundFiles)
        source.Add(new ExaminedFile(curFile));
    }


    /// <summary>
    /// Производит загрузку файлов для анализа
    /// </summary>
    /// <param name="paths">Массив из абсолютных путей папок, которые необходимо проанализировать</param>
    /// <param name="patterns">Массив условий поиска: подходящие файлы имеют должны им соответствовать</param>
    /// <param name="includeSubFolders">Указывает, включены ли в поиск вложенные папки</param>
    public void LoadFiles(string[] paths, string[] patterns, bool includeSubFolders)
    {
      CancelSearch();
      ClearAll();
      List<string> foundFiles = new List<string>();
      source = new List<ExaminedFile>();

      //Находим файлы в каждом из путей
      foreach (string curPath in paths)
      {
        // Null or empty entries in paths are skipped rather than searched.
        if (string.IsNullOrEmpty(curPath)) continue;
        foundFiles = Files.ListFilesRaw(curPath, patterns, includeSubFolders ? System.IO.SearchOption.AllDirectories : System.IO.SearchOption.TopDirectoryOnly);
        // Files from all paths go into one list. A file reached through two overlapping paths
        // appears twice.
        foreach (string curFile in foundFiles)
          source.Add(new ExaminedFile(curFile));
      }
    }


    /// <summary>
    /// Начинает анализ файлов для одного анализатора
    /// </summary>
    /// <param name="providerInstance">Анализатор, который производит проверку условий поиска</param>
    /// <param name="searchParams">Условия поиска</param>
    public void BeginSearch(ProviderInstance providerInstance, SearchParameters searchParams)
    {
      lock (this)
      {
        // This list is replaced again inside the called overload, which also runs under the same
        // reentrant lock.
        searchingPlugins = new List<ProviderInstance>();
        searchingPlugins.Add(providerInstance);
        BeginSearch(searchingPlugins, searchParams);
      }
    }


    /// <summary>
    /// Начинает анализ файлов.
    /// Производит перераспределение файлов между потоками и запускает выполнение данного действия каждым из потоков
    /// </summary>
    /// <param name="providerInstances">Список анализаторов, которые будут производить проверку условий поиска</param>
    /// <param name="searchParams">Условия поиска</param>
    public void BeginSearch(List<ProviderInstance> providerInstances, SearchParameters searchParams)
    {
      lock (this)
      {
        // Any previous run is stopped and its results are cleared before the new run reuses the
        // match and fail lists.
        CancelSearch();
        ClearSearchResults();
        // With nothing loaded, the method returns before SearchStarted, so listeners get no events
        // at all.
        if ((source == null) || (source.Count == 0)) return;

        //Сортируем плагины по порядку убывания приоритета - чтобы условия поиска у приоритетных анализаторов срабатывали раньше остальных
        providerInstances.Sort(delegate(ProviderInstance pi1, ProviderInstance pi2) { return pi2.Priority.CompareTo(pi1.Priority); });

        isRunning = true;
        OnSearchStarted(this, EventArgs.Empty);
        analyzed = 0;

        // The number of workers is read once here. Changing TotalThreads later cancels this run
        // rather than resizing it.
        subThreads = new SearchThread[threads];
        searchingPlugins = providerInstances;
        searchParameters = searchParams;
        //Производим распределение файлов между потоками и запускаем объекты-потоки на выполнение
        for (int i = 0; i < threads; i++)
        {
          Thread workerThread = new Thread(new ParameterizedThreadStart(AnalyzeFilesThread));
          // Integer division leaves a remainder that the last thread absorbs: 10 files over 3
          // threads gives slices 0-3, 3-6 and 6-10. With fewer files than threads the step is 0,
          // so every slice but the last is empty.
          int startIndex = i * (source.Count / threads);
          // The last slice ends at source.Count, not at (i + 1) * step, so that files left over by
          // the integer division are still examined.
          int endIndex = (i == threads - 1) ? source.Count : (i + 1) * (source.Count / threads);
          subThreads[i] = new SearchThread(workerThread, startIndex, endIndex);
          workerThread.Start(subThreads[i]);
        }
      }
    }

    /// <summary>
    /// Производит отмену текущего анализа
    /// </summary>
    public void CancelSearch()
    {
      CancelSearch(true);
    }

    /// <summary>
    /// Производит отмену текущего анализа
    /// </summary>
    /// <param name="aggresive">Указывает, будут ли отменяться текущие действия через Thread.Abort</param>
    public void CancelSearch(bool aggresive)
    {
      lock (this)
      {
        SearchThread[] cancelledThreads = subThreads;
        if (subThreads != null)
        {
          //Если значение canceling установить в true, выполнение каждого потока будет производиться пока не будет обработан текущий файл (что весьма быстро), 
          //после чего поток завершится без сообщения о завершении анализа
          canceling = true;
          foreach (SearchThread curSearchThread in subThreads)
          {
            if (aggresive)
              curSearchThread.Thread.Abort();
            // Monitor.Wait lets go of the lock while waiting, so a worker that has finished and is
            // waiting on the lock in HandleParallelThreadExec can take it and end.
            while (!curSearchThread.Thread.Join(0))
              Monitor.Wait(this, 10);
          }
          // The lock was let go while waiting: another caller may have cancelled this run, and
          // started a new one, meanwhile; that one is cancelled too, so no run outlives this call.
          if (subThreads != cancelledThreads) { CancelSearch(aggresive); return; }
          canceling = false;
          // SearchCancelled is raised only when threads existed, which includes a run that had
          // already completed. Calling this with no run ever started raises nothing.
          OnSearchCancelled(this, EventArgs.Empty);
          isRunning = false;
        }
        subThreads = null;
      }
    }

    /// <summary>
    /// Очищает загруженные файлы и результаты анализа
    /// </summary>
    public void ClearAll()
    {
      lock (this)
      {
        CancelSearch();
        if (source != null)
        {
          source.Clear();
          // After this, source is null, Loaded is false and SourceFiles returns null until a load
          // runs.
          source = null;
        }
        fail.Clear();
        match.Clear();
      }
    }

    /// <summary>
    /// Очищает результаты анализа, однако загруженные исходные файлы остаются прежними
    /// </summary>
    public void ClearSearchResults()
    {
      lock (this)
      {
        CancelSearch();
        fail.Clear();
        match.Clear();
      }
    }

    /// <summary>
    /// Производит выполнение анализа для каждого из файлов
    /// </summary>
    /// <param name="obj">Объект-описание потока, проводящего анализ</param>
    private void AnalyzeFilesThread(object obj)
    {
      //Объект-описание текущего потока
      SearchThread searchThreadItem = obj as SearchThread;
      //Цикл производит обработку каждого файла
      for (int curFileIndex = searchThreadItem.StartIndex;
        (curFileIndex < searchThreadItem.EndIndex) && !canceling;curFileIndex++)
      {
        // Each worker reads only its own [StartIndex, EndIndex) slice of source, so the slices
        // never overlap and no two threads examine the same file.
        ExaminedFile currentFile = source[curFileIndex];
        // This is -1 outside the plugin loop so the catch can tell which plugin failed, if any. The
        // plugin loop sets it to 0 before any call to a plugin, and it is incremented only after a
        // call returns without throwing.
        int currentPlugin = -1;
        try
        {
          #region Проверка указанного условия поиска по каждому плагину
          bool matched = true;
          bool stop = false;
          for (currentPlugin = 0; (currentPlugin < searchingPlugins.Count) && !stop && !canceling; currentPlugin++)
          {
            SearchingPluginBase searchingPlugin = searchingPlugins[currentPlugin].Plugin;
            ProviderParameters providerParameters = searchingPlugins[currentPlugin].Parameters;
            matched = searchingPlugin.AnalyzeFile(currentFile, searchParameters, providerParameters);

            //Проверка по плагинам прерывается при первом совпадении, а если требуется совпадение со всеми условиями - при первом несовпадении
            stop = this.searchParameters.MatchAll ^
              matched;
          }
          #endregion
          currentPlugin = -1;
          if (matched)
          {
            lock (this) match.Add(currentFile);
            OnMatchFound(this, new SearchResultEventArgs(currentFile));
          }
        }
        catch (ThreadAbortException)
        {
          //Если анализ был прерван - нормально обрабатываеи исключение - равносильно обычному завершению анализа
        }
        catch (Exception exception)
        {
          //Во всех остальных случаях - c обработкой через файла через неудачно завершившийся и информацией в подсистему событий о провале анализа
          // currentPlugin still holds the index of the plugin that threw, because the throw
          // skipped the loop increment; it is -1 when a FoundMatch handler threw, and no plugin is named.
          SearchingPluginBase failedPlugin = currentPlugin < 0 ? null : searchingPlugins[currentPlugin].Plugin;
          lock (this) fail.Add(new FailedToAnalyzeItem(currentFile, failedPlugin, exception));
          OnAnalizeFailed(this, new FailedSearchEventArgs(failedPlugin, currentFile, exception));
        }
        finally
        {
          //Обработка каждого файла помечается как завершенная вне зависимости от того, был ли он проанализирован успешно или нет
          if (!canceling)
          {
            // Several workers count here, so the increment is atomic; listeners receive the count
            // as the progress out of source.Count.
            OnFileAnalyzed(this, new SearchProgressEventArgs(currentFile, Interlocked.Increment(ref analyzed), source.Count));
          }
          // The file is disposed whether analysis matched, failed or was aborted. A matched file
          // stays in MatchedFiles after it has been disposed.
          currentFile.Dispose();
        }
      }

      //Если анализ не был прерван, поток помечается как завершенный и проверяется, завершили ли работу все потоки
      if (!canceling)
      {
        // The thread is marked complete only when it was not cancelled, so a cancelled run never
        // raises SearchCompleted. It raises SearchCancelled from CancelSearch instead.
        searchThreadItem.SetComplete();
        HandleParallelThreadExec();
      }
    }

    /// <summary>
    /// Производит обработку завершения анализа текущим потоком
    /// </summary>
    private void HandleParallelThreadExec()
    {
      lock (this)
      {
        // CancelSearch sets subThreads to null, so a worker that reaches this point after a cancel
        // does nothing.
        if (subThreads != null)
        {
          bool isCompleted = true;
          for (int i = 0; i < subThreads.Length; i++)
            isCompleted = isCompleted && subThreads[i].IsCompleted();

          // Only the thread that finds every slice complete raises SearchCompleted. Each thread
          // checks under the lock after marking itself, so the last thread to finish is the one
          // that sees them all complete.
          if (isCompleted)
          {
            OnSearchCompleted(this, EventArgs.Empty);
            isRunning = false;
          }
        }
      }
    }

    /// <summary>
    /// Исходные файлы, подлежащие прооверке
    /// </summary>
    public List<ExaminedFile> SourceFiles
    {
      get
      {
        // The live list is returned, not a copy. Workers read from it while a search runs.
        return source;
      }
    }
    /// <summary>
    /// Файлы, прошедшие проверку и совпадшие с условиями поиска
    /// </summary>
    public List<ExaminedFile> MatchedFiles
    {
      get
      {
        // Workers add to this list under the launcher's lock during a run; the live list is
        // returned, so readers see it while it is still changing.
        return match;
      }
    }
    /// <summary>
    /// Файлы, у которых при выполнении анализа не удалось определить, совпадают ли они с условиями поиска
    /// </summary>
    public List<FailedToAnalyzeItem> FailedFiles
    {
      get
      {
        return fail;
      }
    }
    /// <summary>
    /// Количество потоков, выполняющих анализ
    /// </summary>
    public int TotalThreads
    {
      get
      {
        return threads;
      }
      set
      {
        // The value is changed only after any running search has been cancelled, because live
        // slices were computed from the old count.
        CancelSearch();
        // The thread count is clamped to the range 1 to 32. For example, 0 becomes 1 and 100
        // becomes 32.
        threads = Math.Min(Math.Max(value, 1), 32);
      }
    }
    /// <summary>
    /// Указывает, есть ли загруженные для анализа файлы
    /// </summary>
    public bool Loaded
    {
      get
      {
        // This is false both after ClearAll, when source is null, and when a load found no files.
        return (source != null) && (source.Count > 0);
      }
    }
    /// <summary>
    /// Указывает, данный анализатор запущен или нет
    /// </summary>
    public bool Running
    {
      get
      {
        return isRunning;
      }
    }
    #region События
    public event EventHandler<SearchProgressEventArgs> FileAnalyzed;
    public event EventHandler SearchStarted;
    public event EventHandler SearchCompleted;
    public event EventHandler SearchCancelled;
    public event EventHandler<SearchResultEventArgs> FoundMatch;
    public event EventHandler<FailedSearchEventArgs> FailedToAnalyze;

    private void OnFileAnalyzed(object sender, SearchProgressEventArgs e)
    {
      if (FileAnalyzed != null)
        FileAnalyzed(sender, e);
    }
    private void OnSearchStarted(object sender, EventArgs e)
    {
      if (SearchStarted != null)
        SearchStarted(sender, e);
    }
    private void OnSearchCompleted(object sender, EventArgs e)
    {
      if (SearchCompleted != null)
        SearchCompleted(sender, e);
    }
    private void OnSearchCancelled(object sender, EventArgs e)
    {
      if (SearchCancelled != null)
        SearchCancelled(sender, e);
    }

    private void OnMatchFound(object sender, SearchResultEventArgs e)
    {
      if (FoundMatch != null)
        FoundMatch(sender, e);
    }

    private void OnAnalizeFailed(object sender, FailedSearchEventArgs e)
    {
      if (FailedToAnalyze != null)
        FailedToAnalyze(sender, e);
    }
    #endregion

    #region Вспомогательные перменные
    /// <summary>
    /// Логический параметр - будет ли анализ прерван после обработки текущего файла.
    /// Каждый поток, следя за значением этого параметра, прерывает свое выполнение 
    /// после обработки текущего файла
    /// </summary>
    private bool canceling = false;
    /// <summary>
    /// Объекты, описывающие текущие потоки анализа файлов
    /// </summary>
    private SearchThread[] subThreads = null;
    /// <summary>
    /// Анализаторы, выполняющие анализ выбранных файлов
    /// </summary>
    private List<ProviderInstance> searchingPlugins = null;
    /// <summary>
    /// Условия для анализа файлов
    /// </summary>
    private SearchParameters searchParameters;
    /// <summary>
    /// Логический параметр - запущен анализ или нет
    /// </summary>
    private bool isRunning = false;
    #endregion
    #region Thread interface
    /// <summary>
    /// This holds a worker thread, its half-open slice of source, and a flag the worker sets once
    /// it has finished its slice without being cancelled.
    /// </summary>
    private class SearchThread
    {
      private Thread threadObj;
      private bool completed = false;
      private int startIndex = 0, endIndex = 0;

      public SearchThread(Thread searchingThread, int startIndex, int endIndex)
      {
        threadObj = searchingThread;
        this.startIndex = startIndex;
        this.endIndex = endIndex;
      }

      public int EndIndex
      {
        get { return endIndex; }
      }

      public int StartIndex
      {
        get { return startIndex; }
      }

      public bool IsCompleted()
      {
        return completed;
      }

      public void SetComplete()
      {
        completed = true;
      }

      public Thread Thread
      {
        get { return threadObj; }
      }
    }
    #endregion
  }
}
