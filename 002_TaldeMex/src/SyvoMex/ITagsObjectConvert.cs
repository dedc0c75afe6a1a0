using System;

namespace SyvoMex
{
    /// <summary>
    /// Converts a tagged property's value to and from its tag text, for types that
    /// TagsObjectAttribute cannot handle with ToString and Convert.ChangeType.
    /// </summary>
    public interface ITagsObjectConvert
    {
        object ConvertFromString(string str, Type objType);

        string ConvertToString(object obj);
    }
}
