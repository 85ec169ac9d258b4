using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.IO;

using System.Collections.Generic;

/// <summary>
/// Reads best compatible INI file format.
/// </summary>
/// <remarks>
/// File Format:<br/>
/// 1) Categories are in plain text enclosed in brackets.  <c>[Category]</c><br/>
/// 2) Keys are in plain text and not enclosed.  They are case <b>insensitive</b>
/// because Windows 3.X did not support case differences between keys.<br/>
/// 3) Keys and Values are separated by an equal sign.  <c>Key=Value</c><br/>
/// 4) Comments are preceeded by a semicolon and do not need to start at the beginning of the line.<br/>
/// Example:<br/>
/// <code>
/// ; This is a comment
/// [Category] ; This is a category header
/// SomeKey=Value ; This is a key/value assignment
/// SomeOtherKey=Value
/// 
/// [NewCategory] ; This is a new category header
/// SomeArbitraryKey=Some Arbitrary Value
/// </code>
/// </remarks>
internal class IniFile {

  /// <summary>
  /// Categories and keys keep file order and duplicates. Find returns the first match.
  /// </summary>
  private List<Pair<string, List<Pair<string,string>>>> Categories;
  private readonly FileInfo fiIniFile;

  internal string DirectoryName => fiIniFile != null ? fiIniFile.DirectoryName : "";

  /// <summary>
  /// A null or empty name leaves fiIniFile null, so Read returns false and DirectoryName is "".
  /// </summary>
  public IniFile(string FileName) {
    //Compute the filepath
    if (!String.IsNullOrEmpty(FileName)) 
      fiIniFile = new FileInfo(FileName);

    //Init lists
    Categories = new List<Pair<string, List<Pair<string, string>>>>();
  }
  /// <summary>
  /// Categories is never cleared, so a second Read appends a second copy of every category. An
  /// exception returns false, possibly after some categories were already added.
  /// </summary>
  public bool Read() {
   
      try
      {
      //If the file doesn't exist...
      if (fiIniFile == null || !fiIniFile.Exists) 
        return false;
      //Parse the INI file...
      StreamReader INIFile = fiIniFile.OpenText();
      // Keys before the first header, or under "[]", land in category "" and AddCategory drops
      // them.
      string CurCat = "";
      List<Pair<string, string>> KeyValuePairs = new List<Pair<string, string>>();
      //Pull all lines from INIfile until at EOF
      while (!INIFile.EndOfStream) {
        // Text from the first ';' is cut, so "Path=a;b" gives "a". Lines shorter than two
        // characters after trimming are skipped.
        string line = INIFile.ReadLine();
        //Strip comments
        if (line.IndexOf(';') >= 0)
          line = line.Substring(0, line.IndexOf(';')).Trim();
        else
          line = line.Trim();
        //Skip blank lines
        if (line.Length >= 2) {
          //Determine if the line is a category
          if (line[0] == '[' && line[line.Length - 1] == ']') {
            //Add current KeyValuePairs list to Categories
            AddCategory(CurCat, KeyValuePairs);
            //Categorize the found category and create a list for it
            CurCat = line.Substring(1, line.Length - 2);
            // The header line still reaches the '=' test. "[a=b]" opens category "a=b" and stores
            // key "[a" with value "b]".
            KeyValuePairs = new List<Pair<string, string>>();
          }
          //Handle line normally if it has an assignment
          if (line.IndexOf('=') > 0) {
            //Parse out the assignment and add it to the current KeyValuePairs
            string key = line.Substring(0, line.IndexOf('=')).Trim();
            // "Key=" stores ""; a line starting with '=' is ignored.
            string value = "";
            // Only the first '=' splits, so "a=b=c" gives value "b=c".
            if (line.IndexOf('=') < (line.Length - 1))
              value = line.Substring(line.IndexOf('=') + 1).Trim();
            KeyValuePairs.Add(new Pair<string, string>(key, value));
          }
        }
      }
        
      // Without this the file's last category is never stored.
      AddCategory(CurCat, KeyValuePairs); //Add the last category in the file
      INIFile.Close(); //Close the file
    }
    catch { return false; }
    return true; //Indicate success
  }
  private void AddCategory(string Category, List<Pair<string,string>> KeyValuePairs) {
    if ("" != Category)
      Categories.Add(new Pair<string, List<Pair<string, string>>>(Category, KeyValuePairs));
  }
  public List<Pair<string, string>> Find(string Category) {
    return Find(Category, false);
  }
  /// <summary>
  /// When not case-sensitive, a null Category throws. The returned list is the stored one, not a
  /// copy.
  /// </summary>
  public List<Pair<string, string>> Find(string Category, bool CaseSensitive) {
    //Adjust case based on parameter
    if (!CaseSensitive)
      Category = Category.ToLower();
    //Walk through categories for a match
    foreach (var i in Categories) {
      if (CaseSensitive) {
        if (i.First == Category)
          return i.Second;
      } else
        if (i.First.ToLower() == Category)
          return i.Second;
    }
    return new List<Pair<string, string>>(); //return empty set if no category matches
  }
  public string Find(string Category, string Key) {
    return Find(Category, Key, false);
  }
  public string Find(string Category, string Key, bool CaseSensitive) {
    //Adjust case based on parameter
    if (!CaseSensitive)
      Key = Key.ToLower();
    //Get applicable KeyValuePair list
    var KeyValuePairs = Find(Category, CaseSensitive);
    //Walk through KeyValuePairs for a match
    foreach (var i in KeyValuePairs) {
      if (CaseSensitive) {
        if (i.First == Key)
          return i.Second;
      } else
        if (i.First.ToLower() == Key)
          return i.Second;
    }
    // null means the key is absent, unlike "Key=", which returns "".
    return null;
  }
  public List<Pair<String, List<Pair<string, string>>>> GetAll() {
    return Categories;
  }
}
