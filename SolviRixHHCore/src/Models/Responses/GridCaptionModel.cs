/*
 * Describes one grid column: its caption, width and two alignments, plus a summary kind and format
 * string for each of the footer, group footer and group rows.
 */
namespace SolviRix.HH.Core.Models.Responses;

public class GridCaptionModel
{
    /// <summary>
    /// Start is the first member, so an unset alignment reads as Start.
    /// </summary>
    public enum Alignment
    {
        Start,
        Center,
        End
    }

    /// <summary>
    /// The values are fixed from 0 to 5, so a stored number always maps back to the same kind, and
    /// an unset summary is skNone.
    /// </summary>
    public enum Summary
    {
        skNone = 0,
        skSum = 1,
        skMin = 2,
        skMax = 3,
        skCount = 4,
        skAverage = 5
    }

    public string Caption { set; get; }
    public int Width { set; get; }
    public Alignment HorizontalAlignment { set; get; }
    public Alignment VerticalAlignment { set; get; }
    public Summary Sum_FooterKind { set; get; }
    public string Sum_FooterFormat { set; get; }
    public Summary Sum_GroupFooterKind { set; get; }
    public string Sum_GroupFooterFormat { set; get; }
    public Summary Sum_GroupKind { set; get; }
    public string Sum_GroupFormat { set; get; }
    public int RepositoryItem { set; get; }
}
