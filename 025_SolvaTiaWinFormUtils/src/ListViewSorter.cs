/*
 * Two comparers order ListViewItem objects by passing each item's Tag to the CompareTo method of
 * the rule object stored in the first item's Tag.
 */
using SolvaTia.Core;
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;

namespace SolvaTia.WinFormUtils {
    public class BindingRuleSorter : IComparer {
        public BindingRuleSorter() { }

        public int Compare(object x, object y) {
            // x must be a ListViewItem whose Tag is a BindingRule, or a cast yields null and the
            // call throws; y's Tag is passed uncast.
            return ((x as ListViewItem).Tag as BindingRule).CompareTo((y as ListViewItem).Tag);
        }
    }

    public class BreakRuleSorter : IComparer {
        public BreakRuleSorter() { }

        public int Compare(object x, object y) {
            // Same requirement as above, with BreakRule in x's Tag.
            return ((x as ListViewItem).Tag as BreakRule).CompareTo((y as ListViewItem).Tag);
        }
    }
    
}
