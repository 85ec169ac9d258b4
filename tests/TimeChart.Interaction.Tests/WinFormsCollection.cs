using Xunit;

/// <summary>The tests share one Windows Forms display, so they run one at a time.</summary>
[CollectionDefinition("WinForms", DisableParallelization = true)]
public class WinFormsCollection { }
