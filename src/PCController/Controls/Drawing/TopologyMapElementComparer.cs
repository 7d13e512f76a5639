/*
 * Orders topology map elements with nulls first, then unselected before selected. Among equal
 * selection states, unhovered comes before hovered, since bool.CompareTo puts false before true.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace Pridevex.PCController.Controls.Drawing
{
    public class TopologyMapElementComparer : IComparer<TopologyMapElement>
    {
        public int Compare(TopologyMapElement x, TopologyMapElement y)
        {
            if(x == null)
            {
                if(y == null)
                {
                    return 0;
                }
                else
                {
                    return -1;
                }
            }
            else
            {
                if(y == null)
                {
                    return 1;
                }
                else
                {
                    // E.g. a selected element against an unselected one returns 1 regardless of
                    // hover, while two unselected elements fall through to the Hovered comparison.
                    return x.Selected != y.Selected ? x.Selected.CompareTo(y.Selected) : x.Hovered.CompareTo(y.Hovered);
                }
            }
        }
    }
}
