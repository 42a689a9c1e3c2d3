/*
 * Tests SearchLauncher on temporary folders of small text files. WordPlugin's answers, recorded
 * questions and optional hold make the launcher's plugin order, threading, failure handling and
 * cancelling visible. Run is used when a test needs the search finished; other tests start a
 * search with BeginSearch and race it against cancelling, loading or clearing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Twins.PluginsInterface.Searching;
using Xunit;

public class SearchLauncherTests
{
  /// <summary>
  /// Matches files whose text contains its "word" setting, records each file it is asked about,
  /// and throws for a file whose text contains "broken"; it waits while Hold holds, up to ten seconds.
  /// </summary>
  private sealed class WordPlugin : SearchingPluginBase
  {
    public readonly List<string> Asked = new List<string>();
    public Func<bool> Hold;

    public override bool AnalyzeFile(ExaminedFile file, SearchParameters searchParameters, ProviderParameters providerParameters)
    {
      // Workers call AnalyzeFile from several threads at once, so the record is guarded.
      lock (Asked)
        Asked.Add(Path.GetFileName(file.Path));
      // The hold is polled every 10 ms for at most 1000 rounds, so a held worker goes on after
      // about ten seconds even if never released.
      for (int i = 0; Hold != null && Hold() && i < 1000; i++)
        Thread.Sleep(10);
      string text = File.ReadAllText(file.Path);
      if (text.Contains("broken"))
        throw new InvalidDataException(file.Path);
      return text.Contains(providerParameters["word"]);
    }
  }

  private static string MakeFolder(params string[] files)
  {
    string root = Path.Combine(Path.GetTempPath(), "search-" + Guid.NewGuid().ToString("N"));
    foreach (string file in files)
    {
      // Each entry is name=content, and a name with a folder part gets its folder created.
      string[] parts = file.Split('=');
      string path = Path.Combine(root, parts[0]);
      Directory.CreateDirectory(Path.GetDirectoryName(path));
      File.WriteAllText(path, parts[1]);
    }
    return root;
  }

  private static ProviderInstance Plugin(WordPlugin plugin, string word, int priority)
  {
    var parameters = new ProviderParameters();
    parameters["word"] = word;
    return new ProviderInstance(plugin, parameters, priority);
  }

  private static string[] Names(IEnumerable<ExaminedFile> files)
  {
    return files.Select(f => Path.GetFileName(f.Path)).OrderBy(n => n).ToArray();
  }

  /// <summary>
  /// Runs the search and waits for SearchCompleted.
  /// </summary>
  private static void Run(SearchLauncher launcher, List<ProviderInstance> plugins, bool matchAll)
  {
    var done = new ManualResetEvent(false);
    // Attached before BeginSearch so a search that ends at once is not missed, and removed
    // afterwards so later runs do not signal this event.
    EventHandler onCompleted = delegate { done.Set(); };
    launcher.SearchCompleted += onCompleted;
    launcher.BeginSearch(plugins, new SearchParameters { MatchAll = matchAll });
    Assert.True(done.WaitOne(10000));
    launcher.SearchCompleted -= onCompleted;
  }

  [Fact]
  public void LoadsFilesByPatternsWithOrWithoutSubfolders()
  {
    string root = MakeFolder("a.txt=x", "b.md=x", "c.log=x", "sub/d.txt=x", "other/e.txt=x");

    // Empty entries from the double space are skipped and the repeated *.txt adds no duplicate.
    // Without subfolders, sub/d.txt and other/e.txt are left out.
    var launcher = new SearchLauncher(root, "*.txt  *.md *.txt", false);
    Assert.Equal(new[] { "a.txt", "b.md" }, Names(launcher.SourceFiles));

    launcher.LoadFiles(root, new[] { "*.txt" }, true);
    Assert.Equal(new[] { "a.txt", "d.txt", "e.txt" }, Names(launcher.SourceFiles));

    // The null folder is skipped, and each load replaces the previous file list.
    launcher.LoadFiles(new[] { Path.Combine(root, "sub"), null, Path.Combine(root, "other") }, new[] { "*.txt" }, false);
    Assert.Equal(new[] { "d.txt", "e.txt" }, Names(launcher.SourceFiles));
    Assert.True(launcher.Loaded);

    launcher.LoadFiles(root, "*.none", true);
    Assert.False(launcher.Loaded);
  }

  [Fact]
  public void MatchAllNeedsEveryPluginAndAnyMatchStopsAtTheFirstByPriority()
  {
    string root = MakeFolder("both.txt=cat dog", "cat.txt=cat", "dog.txt=dog", "none.txt=bird");
    var launcher = new SearchLauncher(root, "*.txt", false);
    var cats = new WordPlugin();
    var dogs = new WordPlugin();

    // Cats, at the higher priority 5, is asked first. With MatchAll, dogs is then asked only about
    // the files cats matched, both.txt and cat.txt, and only both.txt passes both.
    Run(launcher, new List<ProviderInstance> { Plugin(dogs, "dog", 1), Plugin(cats, "cat", 5) }, true);
    Assert.Equal(new[] { "both.txt" }, Names(launcher.MatchedFiles));
    Assert.Equal(new[] { "both.txt", "cat.txt" }, dogs.Asked.OrderBy(n => n).ToArray());

    cats.Asked.Clear();
    dogs.Asked.Clear();
    // Without MatchAll, cats is asked about all four files and dogs only about the two cats did
    // not match; a file matches when either plugin does.
    Run(launcher, new List<ProviderInstance> { Plugin(dogs, "dog", 1), Plugin(cats, "cat", 5) }, false);
    Assert.Equal(new[] { "both.txt", "cat.txt", "dog.txt" }, Names(launcher.MatchedFiles));
    Assert.Equal(new[] { "dog.txt", "none.txt" }, dogs.Asked.OrderBy(n => n).ToArray());
    Assert.Equal(4, cats.Asked.Count);
  }

  [Fact]
  public void SeveralThreadsExamineEveryFileOnceAndAThrowingPluginFailsTheFile()
  {
    // 3.txt contains broken, so the plugin throws for it; the five files containing cat match.
    string root = MakeFolder("0.txt=cat", "1.txt=cat", "2.txt=x", "3.txt=broken", "4.txt=cat",
      "5.txt=x", "6.txt=cat", "7.txt=x", "8.txt=cat", "9.txt=x");
    var launcher = new SearchLauncher(root, "*.txt", false) { TotalThreads = 3 };
    var plugin = new WordPlugin();
    var failed = new List<string>();
    launcher.FailedToAnalyze += (s, e) => { lock (failed) failed.Add(Path.GetFileName(e.File.Path)); };

    Run(launcher, new List<ProviderInstance> { Plugin(plugin, "cat", 0) }, false);

    Assert.Equal(Enumerable.Range(0, 10).Select(i => i + ".txt").ToArray(), plugin.Asked.OrderBy(n => n).ToArray());
    Assert.Equal(new[] { "0.txt", "1.txt", "4.txt", "6.txt", "8.txt" }, Names(launcher.MatchedFiles));
    Assert.Equal(new[] { "3.txt" }, failed.ToArray());
    Assert.Same(plugin, launcher.FailedFiles.Single().Plugin);
    // The last worker raises SearchCompleted and then clears Running, both under the launcher's lock.
    lock (launcher)
      Assert.False(launcher.Running);
  }

  [Fact]
  public void AThrowingMatchHandlerFailsTheFileWithNoPluginNamed()
  {
    string root = MakeFolder("cat.txt=cat", "dog.txt=dog");
    var launcher = new SearchLauncher(root, "*.txt", false);
    // Each file matches one plugin, so the throwing handler fails both. The failures name no
    // plugin because no plugin threw.
    launcher.FoundMatch += delegate { throw new InvalidOperationException(); };

    Run(launcher, new List<ProviderInstance> { Plugin(new WordPlugin(), "cat", 5), Plugin(new WordPlugin(), "dog", 1) }, false);

    Assert.Equal(new[] { "cat.txt", "dog.txt" }, Names(launcher.FailedFiles.Select(f => f.File)));
    Assert.All(launcher.FailedFiles, f => Assert.Null(f.Plugin));
  }

  [Fact]
  public void ManyThreadsLoseNoMatchFailureOrProgressCount()
  {
    string root = MakeFolder(Enumerable.Range(0, 3000).Select(i => i + (i % 10 == 0 ? ".txt=broken" : ".txt=x")).ToArray());
    var launcher = new SearchLauncher(root, "*.txt", false) { TotalThreads = 8 };
    int analyzed = 0;
    // The handler runs on worker threads. The highest count reaching 3000 shows that no increment
    // was lost between threads.
    launcher.FileAnalyzed += (s, e) => { lock (launcher) analyzed = Math.Max(analyzed, e.Analyzed); };

    Run(launcher, new List<ProviderInstance> { Plugin(new WordPlugin(), "x", 0) }, false);

    // Every tenth of the 3000 files is broken: 300 fail, and the other 2700 contain x and match.
    Assert.Equal(2700, launcher.MatchedFiles.Count);
    Assert.Equal(300, launcher.FailedFiles.Count);
    Assert.Equal(3000, analyzed);
  }

  [Fact]
  public void AGentleCancelRightAfterTheStartReturnsOnceTheWorkersEnd()
  {
    string root = MakeFolder(Enumerable.Range(0, 16).Select(i => i + ".txt=x").ToArray());
    var launcher = new SearchLauncher(root, "*.txt", false) { TotalThreads = 8 };
    var events = new List<string>();
    launcher.SearchCompleted += delegate { lock (events) events.Add("completed"); };
    launcher.SearchCancelled += delegate { lock (events) events.Add("cancelled"); };

    launcher.BeginSearch(Plugin(new WordPlugin(), "x", 0), new SearchParameters());
    // The cancel runs on its own thread so that the Join can bound how long a gentle cancel waits
    // for the workers.
    var cancel = new Thread(() => launcher.CancelSearch(false)) { IsBackground = true };
    cancel.Start();

    Assert.True(cancel.Join(5000));
    Assert.Equal("cancelled", events.Last());
    // Exactly one cancelled event, and it is the last one raised.
    Assert.Single(events, "cancelled");
  }

  [Fact]
  public void ClearAllWhileAnotherCallerStartsASearchLeavesNoRunWithoutFiles()
  {
    string root = MakeFolder(Enumerable.Range(0, 200).Select(i => i + ".txt=x").ToArray());
    for (int i = 0; i < 30; i++)
    {
      var launcher = new SearchLauncher(root, "*.txt", false) { TotalThreads = 4 };
      // The first search's workers are held, so it is still running while ClearAll and the second
      // BeginSearch race; thirty rounds give the race several chances to interleave.
      var plugin = new WordPlugin { Hold = () => true };
      launcher.BeginSearch(Plugin(plugin, "x", 0), new SearchParameters());
      var clear = new Thread(launcher.ClearAll);
      var begin = new Thread(() => launcher.BeginSearch(Plugin(new WordPlugin(), "x", 0), new SearchParameters()));
      begin.Start();
      clear.Start();
      clear.Join();
      begin.Join();

      lock (launcher)
        Assert.False(launcher.Running && !launcher.Loaded);
      launcher.CancelSearch();
    }
  }

  [Fact]
  public void CancelStopsTheRunAndLoadingDuringARunLeavesNoOldResults()
  {
    string root = MakeFolder("a.txt=cat", "b.txt=cat", "c.txt=cat", "other/d.txt=cat");
    var launcher = new SearchLauncher(root, "*.txt", false);
    bool released = false;
    var plugin = new WordPlugin();
    // Held until released, or until the loaded files are gone: a worker still running then would
    // read them.
    plugin.Hold = () => !released && launcher.SourceFiles != null;
    int cancelled = 0, completed = 0;
    launcher.SearchCancelled += delegate { cancelled++; };
    launcher.SearchCompleted += delegate { completed++; };

    launcher.BeginSearch(Plugin(plugin, "cat", 0), new SearchParameters());
    Assert.True(launcher.Running);
    launcher.CancelSearch();
    // CancelSearch without an argument returns only once the run has stopped: SearchCancelled was
    // raised once and Running is already false.
    Assert.Equal(1, cancelled);
    Assert.False(launcher.Running);

    launcher.BeginSearch(Plugin(plugin, "cat", 0), new SearchParameters());
    launcher.LoadFiles(Path.Combine(root, "other"), "*.txt", false);
    // Loading during a run leaves no matches from that run, and only the new folder's d.txt is
    // loaded.
    Assert.Empty(launcher.MatchedFiles);
    Assert.Equal(new[] { "d.txt" }, Names(launcher.SourceFiles));

    released = true;
    Run(launcher, new List<ProviderInstance> { Plugin(plugin, "cat", 0) }, false);
    Assert.Equal(new[] { "d.txt" }, Names(launcher.MatchedFiles));
    // One completion in all: neither the cancelled run nor the run that LoadFiles interrupted
    // raised SearchCompleted.
    Assert.Equal(1, completed);

    launcher.ClearAll();
    Assert.False(launcher.Loaded);
    Assert.Empty(launcher.MatchedFiles);
  }
}
