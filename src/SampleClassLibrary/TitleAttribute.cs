/*
 * Two attributes for fields: TitleAttribute keeps the title string given to its constructor, and
 * HideAttribute holds no data and only marks a field.
 */
using System;

namespace SampleClassLibrary
{
    /// <summary>
    /// 显示用标题，可含富文本标签
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class TitleAttribute : Attribute
    {
        public string Title;
        public TitleAttribute(string title)
        {
            Title = title;
        }
    }

    /// <summary>
    /// 不在列表中显示
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class HideAttribute : Attribute
    {
    }
}
