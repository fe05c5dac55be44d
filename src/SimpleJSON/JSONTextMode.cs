/*
 * Names two ways JSON text can be laid out: compact or indented.
 */
namespace SimpleJSON
{
    public enum JSONTextMode
    {
        Compact,
        Indent
    }
}
