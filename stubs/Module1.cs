// Stand-in for the module that hides the program's strings. It decodes nothing: it returns the text it is
// given as it is, and where that text is empty it returns the key as decimal digits, so that no caller is
// handed an empty value.
public static class Module1
{
    public static string SERT(string text, int key)
    {
        return text.Length > 0 ? text : key.ToString();
    }
}
