/*
 * Builds a fixed two-sided panel tree, one side for home and one for away, under a given parent
 * element. The constructor first creates a horizontal row. For each side it then creates a
 * vertical gold-outlined column holding a photo container, which in turn holds a sized photo block
 * image. Each panel is passed its parent when created, so every child is built after the panel it
 * nests into. The properties keep every level of the tree reachable for callers.
 */
using UnityEngine;

public class BiParticipantsPanel {
    public PanelElement participantsPanel { get; protected set; }

    public PanelElement homePanel { get; protected set; }

    public PanelElement homePhoto { get; protected set; }

    public PanelElement homePhotoBlock { get; protected set; }

    public PanelElement awayPanel { get; protected set; }

    public PanelElement awayPhoto { get; protected set; }

    public PanelElement awayPhotoBlock { get; protected set; }

    public BiParticipantsPanel(Element parent) {
        // Every later panel hangs off this row, directly or through the side columns, so it has to
        // exist first.
        participantsPanel = (PanelElement)new HCPanel("BiParticipants Panel", parent)
                .Horizontal()
                .Configure(Configurations.embeddedRowWidth);

        // Home and away columns share the same width and outline configuration; home is created
        // first, ahead of away, under the same row.
        homePanel = (PanelElement)new HCPanel("Home Panel", participantsPanel)
                .Vertical()
                .Configure(Configurations.thirdRowWidth)
                .Configure("goldOutlineImage");

        // The home and away photo containers use the identical configuration set, so a change here
        // must be mirrored in the away container to keep both sides alike.
        homePhoto = (PanelElement)new HCPanel("Home Photo", homePanel)
                .Vertical()
                .Configure(Configurations.topStretch, 
                    Configurations.normalVerticalPaddingSpacing, 
                    Configurations.preferredFit, 
                    Configurations.verticalForceHeight, 
                    Configurations.verticalNoForceWidth);

        homePhotoBlock = (PanelElement)new HCPanel("Home Photo Block", homePhoto)
                .Vertical()
                .Configure(Configurations.photoBlockSize, 
                    Configurations.compactVerticalSpacing)
                .Configure(Constants.photoBlockImage);

        // The away side repeats the home structure step by step; only the names and parents
        // differ.
        awayPanel = (PanelElement)new HCPanel("Away Panel", participantsPanel)
                .Vertical()
                .Configure(Configurations.thirdRowWidth)
                .Configure("goldOutlineImage");

        awayPhoto = (PanelElement)new HCPanel("Away Photo", awayPanel)
                .Vertical()
                .Configure(Configurations.topStretch, 
                    Configurations.normalVerticalPaddingSpacing, 
                    Configurations.preferredFit, 
                    Configurations.verticalForceHeight, 
                    Configurations.verticalNoForceWidth);               

        awayPhotoBlock = (PanelElement)new HCPanel("Away Photo Block", awayPhoto)
                .Vertical()
                .Configure(Configurations.photoBlockSize, 
                    Configurations.compactVerticalSpacing)
                .Configure(Constants.photoBlockImage);
    }
}
