/*
 * Chooses the horizontal alignment of an element's text from where that text sits around the
 * element, with one overload for each position or shape enum. Across the overloads, text placed on
 * the left aligns right, centered text stays centered, and right, above and below positions align
 * left, except for swimlane milestones, where above and below are centered. Values a switch does
 * not name fall to a default: Left for the three position overloads and Centered for milestone
 * shapes.
 */
using System.Windows.Ink;
using LORBEREL.Common.Dom;
using LORBEREL.Common.Dom.Styles.WPF;

namespace LORBEREL.Common.Utility
{
    /// <summary>
    /// A static class that determines the text alignment within a Dom object (Milestones, Tasks, Themes and Maybe in the future Texts and Balloons)
    /// based on their internal settings (Position for tasks, Milestone Shape for Milestones etc..)
    /// </summary>
    public class HorizontalTextAlignmentRules
    {
      /// <summary>
      /// Left gives Right, Center gives Centered, and Right, Above or Below give Left.
      /// </summary>
      public static HorizontalAlignment GetHorizontalAlignment(TaskElementPositions taskElementPosition)
      {
         switch (taskElementPosition)
         {
            case TaskElementPositions.Left:
               return HorizontalAlignment.Right;
            case TaskElementPositions.Center:
               return HorizontalAlignment.Centered;
            case TaskElementPositions.Right:
            case TaskElementPositions.Above:
            case TaskElementPositions.Below:
               return HorizontalAlignment.Left;
         }

         // Reached only for positions the switch does not list; they align left, the same as
         // Right.
         return HorizontalAlignment.Left;
      }

      /// <summary>
      /// LeftFlag aligns right; Void, Flag and Wave align left; every other shape falls through to
      /// Centered.
      /// </summary>
      public static HorizontalAlignment GetHorizontalAlignment(MilestoneShapes milestoneShape)
      {
         switch (milestoneShape)
         {
            case MilestoneShapes.LeftFlag:
               return HorizontalAlignment.Right;
            case MilestoneShapes.Void:
            case MilestoneShapes.Flag:
            case MilestoneShapes.Wave:
               return HorizontalAlignment.Left;
         }

         return HorizontalAlignment.Centered;
      }

      /// <summary>
      /// Same mapping as the task-position overload, applied to theme element positions.
      /// </summary>
      public static HorizontalAlignment GetHorizontalAlignment(ThemeTaskElementPositions taskElementPosition)
      {
         switch (taskElementPosition)
         {
            case ThemeTaskElementPositions.Left:
               return HorizontalAlignment.Right;
            case ThemeTaskElementPositions.Center:
               return HorizontalAlignment.Centered;
            case ThemeTaskElementPositions.Right:
            case ThemeTaskElementPositions.Above:
            case ThemeTaskElementPositions.Below:
               return HorizontalAlignment.Left;
         }
         return HorizontalAlignment.Left;
      }


      /// <summary>
      /// Unlike the task and theme overloads, Above and Below are centered here.
      /// </summary>
      public static HorizontalAlignment GetHorizontalAlignment(SwimlaneMilestoneElementPosition milestoneElementPosition)
      {
         switch (milestoneElementPosition)
         {
            case SwimlaneMilestoneElementPosition.Left:
               return HorizontalAlignment.Right;
            case SwimlaneMilestoneElementPosition.Above:
            case SwimlaneMilestoneElementPosition.Below:
               return HorizontalAlignment.Centered;
            case SwimlaneMilestoneElementPosition.Right:
               return HorizontalAlignment.Left;
         }
         return HorizontalAlignment.Left;
      }
    }
}
