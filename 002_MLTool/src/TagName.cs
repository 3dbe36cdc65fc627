namespace MLTool
{
    /// <summary>
    /// The song fields: the keys of the tag dictionaries, the XML element names of a data file and
    /// the tag of each grid column.
    /// </summary>
    public enum TagName
    {
        Path, File, Date, Title, Artist, Album, Albumartist, Composer, Genre, Year, Track, Disc, Comment, Lyric, JacUrl
    }
}
