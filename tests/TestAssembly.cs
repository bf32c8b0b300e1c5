// The tests share the program's one kernel and WinForms under Mono, neither of which is safe to drive from parallel test classes.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
