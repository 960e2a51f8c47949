namespace Boomlagoon.JSON
{
    /// <summary>
    /// Represents a value type.
    /// </summary>
    public enum JSONValueType
    {
        /// <summary>
        /// String comes first and is 0, the default value.
        /// </summary>
        String,
        Number,
        Object,
        Array,
        Boolean,
        Null,
    }
}
