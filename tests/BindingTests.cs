/*
 * Exercises the binding library in small scenarios: each test builds fields or collections, hooks
 * delegates that append to a shared log or bump a counter, makes edits, and compares what was
 * recorded with the expected order. Log and Sorted are the shared helpers, and
 * MinimumFilterSettings is a filter whose threshold setter calls OnChanged so a filtered view
 * re-tests its items. No state is shared between tests; each builds its own objects. The text box
 * test creates a real WinForms control, which is why the assembly-wide setting runs tests one at a
 * time.
 */
using System;
using System.Collections.Generic;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.Binding.Collections;
using DalmeTia.KennelKeeper.Binding.Controls;
using Xunit;

namespace DalmeTia.KennelKeeper.Tests
{
    /// <summary>
    /// The binding rules the wizards rest on: fields notify only on real changes, calculated
    /// fields follow their dependencies, collections report adds and removes, and a bound control
    /// writes edits through to its field.
    /// </summary>
    public class BindingTests
    {
        /// <summary>
        /// Lets through values of at least Minimum; changing Minimum re-runs the filter.
        /// </summary>
        private class MinimumFilterSettings : FilterSettings<int>
        {
            /// <summary>
            /// Starts at 0, so before Minimum is set only negative values are rejected.
            /// </summary>
            private int _minimum;

            /// <summary>
            /// Write-only, and it calls OnChanged even when the value is unchanged; the filtered
            /// dictionary test relies on this call to re-run the filter.
            /// </summary>
            public int Minimum
            {
                set
                {
                    _minimum = value;
                    // Without this notification a filtered view would keep its old contents, and
                    // the assertions after the threshold change would fail.
                    OnChanged();
                }
            }

            /// <summary>
            /// Inclusive bound: with Minimum 3, the ages 5 and 7 pass and 1 and 0 do not; with
            /// Minimum 1, the age 1 passes too.
            /// </summary>
            public override bool ValueMatchesFilter(int value)
            {
                return value >= _minimum;
            }
        }

        /// <summary>
        /// Returns the same list it was given, so a test can create and hook its log in one
        /// expression. Handlers added later write to that list too, giving one interleaved record
        /// of event order.
        /// </summary>
        private static List<string> Log(IChangeNotification notification, string name, List<string> log)
        {
            notification.Changed += delegate { log.Add(name); };
            return log;
        }

        /// <summary>
        /// An ordinal sort makes key assertions independent of the dictionary's enumeration order:
        /// {"Max", "Bo"} becomes {"Bo", "Max"} because 'B' sorts before 'M'.
        /// </summary>
        private static List<string> Sorted(IEnumerable<string> keys)
        {
            List<string> sorted = new List<string>(keys);
            sorted.Sort(StringComparer.Ordinal);
            return sorted;
        }

        [Fact]
        public void BindableField_RaisesEventsOnlyOnRealChange()
        {
            List<string> log = new List<string>();
            // The two delegates are the changing and changed callbacks; the expected log shows
            // both run before the Changed event subscribed by Log.
            BindableField<string> field = new BindableField<string>("Rex",
                delegate { log.Add("changing"); }, delegate { log.Add("changed"); });
            Log(field, "notify", log);

            // Assigning the value the field already holds raises nothing.
            field.Value = "Rex";
            Assert.Empty(log);

            field.Value = "Max";
            Assert.Equal(new[] { "changing", "changed", "notify" }, log);

            log.Clear();
            // The first null is a real change from "Max"; the second compares equal to the stored
            // null, so only one triple of entries is expected.
            field.Value = null;
            field.Value = null;
            Assert.Equal(new[] { "changing", "changed", "notify" }, log);

            // Copying another field's value is silent.
            log.Clear();
            ((IBindableField)field).InitializeValue(new BindableField<string>("Bo"));
            Assert.Equal("Bo", field.Value);
            Assert.Empty(log);
        }

        [Fact]
        public void CalculatedBindableField_RecomputesWhenDependencyChanges()
        {
            BindableField<int> age = new BindableField<int>(2);
            BindableField<string> name = new BindableField<string>("Rex");
            // The delegate is re-evaluated from the two dependencies passed after it; ValueChanged
            // fires only when the computed string differs.
            CalculatedBindableField<string> label = new CalculatedBindableField<string>(
                delegate { return name.Value + (age.Value >= 1 ? " (adult)" : " (puppy)"); }, age, name);
            int changes = 0;
            label.ValueChanged += delegate { changes++; };

            // age 2 satisfies age >= 1, so the suffix is " (adult)".
            Assert.Equal("Rex (adult)", label.Value);

            name.Value = "Max";
            Assert.Equal("Max (adult)", label.Value);
            Assert.Equal(1, changes);

            // A dependency change that leaves the result the same notifies nobody.
            age.Value = 5;
            Assert.Equal(1, changes);

            // After Dispose the label stops following its dependencies: age 0 would now give "Max
            // (puppy)", but the label keeps its last value.
            label.Dispose();
            age.Value = 0;
            Assert.Equal("Max (adult)", label.Value);
        }

        [Fact]
        public void BindableList_RaisesAddAndRemoveEvents()
        {
            BindableList<string> list = new BindableList<string>();
            // Changed is hooked before ItemAdded, yet "added" precedes "changed" in the expected
            // log, so the order comes from the list and not from the order of subscription.
            List<string> log = Log(list, "changed", new List<string>());
            list.ItemAdded += delegate(object sender, AddItemEventArgs<string> e) { log.Add("added " + e.Item); };
            list.ItemRemoved += delegate(object sender, RemoveItemEventArgs<string> e) { log.Add("removed " + e.Item); };
            list.BulkChanging += delegate { log.Add("bulk"); };
            list.BulkChanged += delegate { log.Add("bulk done"); };

            list.Add("Rex");
            list.Insert(0, "Max");
            // After Insert(0, "Max") the list is [Max, Rex], so index 1 removes Rex.
            list.RemoveAt(1);
            // Removing an absent item returns false and logs nothing.
            Assert.False(list.Remove("Bo"));
            // The bulk removal is bracketed by BulkChanging and BulkChanged; only Max exists, so
            // one removal and one change are logged inside the bracket.
            list.Remove(new[] { "Max", "Bo" });

            Assert.Equal(new[]
            {
                "added Rex", "changed", "added Max", "changed", "removed Rex", "changed",
                "bulk", "removed Max", "changed", "bulk done"
            }, log);
            Assert.Throws<NotSupportedException>(delegate { list[0] = "Bo"; });
        }

        [Fact]
        public void BindableDictionary_RaisesAddAndRemoveEvents()
        {
            BindableDictionary<int, string> dictionary = new BindableDictionary<int, string>();
            List<string> log = Log(dictionary, "changed", new List<string>());
            dictionary.AddingItem += delegate(object sender, AddItemEventArgs<int, string> e) { log.Add("adding " + e.Item.Value); };
            dictionary.ItemAdded += delegate(object sender, AddItemEventArgs<int, string> e) { log.Add("added " + e.Item.Value); };
            dictionary.RemovingItem += delegate(object sender, RemoveItemEventArgs<int, string> e) { log.Add("removing " + e.Item.Key); };
            dictionary.ItemRemoved += delegate(object sender, RemoveItemEventArgs<int, string> e) { log.Add("removed " + e.Item.Value); };

            dictionary.Add(1, "Rex");
            // The duplicate key still raises AddingItem ("adding Max") before the exception, but
            // it raises neither ItemAdded nor Changed.
            Assert.Throws<ArgumentException>(delegate { dictionary.Add(1, "Max"); });
            Assert.True(dictionary.Remove(1));
            // RemovingItem fires for key 2 even though the key is absent, and nothing follows it.
            Assert.False(dictionary.Remove(2));

            Assert.Equal(new[]
            {
                "adding Rex", "added Rex", "changed", "adding Max",
                "removing 1", "removed Rex", "changed", "removing 2"
            }, log);
            Assert.Empty(dictionary);
        }

        [Fact]
        public void FilteredBindableDictionary_FollowsSourceAndFilter()
        {
            BindableDictionary<string, int> ages = new BindableDictionary<string, int>();
            ages.Add("Rex", 1);
            ages.Add("Max", 5);
            MinimumFilterSettings filter = new MinimumFilterSettings();
            filter.Minimum = 3;
            // With Minimum 3 the view starts with Max (5) only; Rex (1) is filtered out.
            FilteredBindableDictionary<string, int> adults = new FilteredBindableDictionary<string, int>(ages, filter);
            int bulk = 0;
            adults.BulkChanged += delegate { bulk++; };

            Assert.Equal(new[] { "Max" }, adults.Keys);

            ages.Add("Bo", 7);
            // Bo (7) enters the view and Pip (0) does not.
            ages.Add("Pip", 0);
            Assert.Equal(new[] { "Bo", "Max" }, Sorted(adults.Keys));

            ages.Remove("Max");
            Assert.False(adults.ContainsKey("Max"));

            // A filter change drops what no longer matches and brings in what now does.
            filter.Minimum = 1;
            // With Minimum 1, Rex (1) now matches and Bo (7) stays; Pip (0) remains out.
            Assert.Equal(new[] { "Bo", "Rex" }, Sorted(adults.Keys));
            Assert.Equal(2, bulk);

            adults.Dispose();
            ages.Add("Zed", 9);
            // After Dispose the view no longer follows its source, so Zed never appears.
            Assert.False(adults.ContainsKey("Zed"));
        }

        [Fact]
        public void MergedBindableDictionary_ReadsAndRelaysAllSources()
        {
            BindableDictionary<int, string> dogs = new BindableDictionary<int, string>();
            BindableDictionary<int, string> puppies = new BindableDictionary<int, string>();
            dogs.Add(1, "Rex");
            puppies.Add(1, "Pip");
            puppies.Add(2, "Bo");
            // Source order matters: key 1 exists in both, and the earlier source, dogs, supplies
            // the value.
            MergedBindableDictionary<int, string> all = new MergedBindableDictionary<int, string>(dogs, puppies);
            List<object> senders = new List<object>();
            all.ItemAdded += delegate(object sender, AddItemEventArgs<int, string> e) { senders.Add(sender); };
            all.ItemRemoved += delegate(object sender, RemoveItemEventArgs<int, string> e) { senders.Add(sender); };
            int changes = 0;
            ((IChangeNotification)all).Changed += delegate { changes++; };

            Assert.Equal("Rex", all[1]);
            Assert.Equal("Bo", all[2]);
            // Count adds up the entries of both sources, so the shared key 1 counts twice: 1 + 2 =
            // 3.
            Assert.Equal(3, all.Count);
            Assert.Throws<KeyNotFoundException>(delegate { string name = all[3]; });

            puppies.Add(3, "Max");
            dogs.Remove(1);
            // Once dogs loses key 1, the lookup falls through to puppies and returns "Pip".
            Assert.Equal("Pip", all[1]);
            // Relayed events name the merged dictionary as sender, not the source that changed.
            Assert.Equal(new object[] { all, all }, senders);
            // One Changed per source edit: the add to puppies and the remove from dogs.
            Assert.Equal(2, changes);
            Assert.Throws<NotSupportedException>(delegate { all.Remove(2); });
        }

        [Fact]
        public void BindableStack_NotifiesOnPushAndPop()
        {
            BindableStack<string> wizards = new BindableStack<string>();
            // Recomputes whenever the stack notifies, so idle follows each Push and Pop.
            CalculatedBindableField<bool> idle = new CalculatedBindableField<bool>(
                delegate { return wizards.Count == 0; }, wizards);

            wizards.Push("Add dog");
            Assert.False(idle.Value);
            wizards.Push("Add picture");
            // Enumeration runs from the top of the stack, the last item pushed first.
            Assert.Equal(new[] { "Add picture", "Add dog" }, new List<string>(wizards));
            Assert.Equal("Add picture", wizards.Peek());

            Assert.Equal("Add picture", wizards.Pop());
            Assert.Equal("Add dog", wizards.Pop());
            Assert.True(idle.Value);
            // Popping an empty stack throws InvalidOperationException.
            Assert.Throws<InvalidOperationException>(delegate { wizards.Pop(); });
        }

        [Fact]
        public void BindableTextBox_WritesEditsThroughToItsField()
        {
            BindableField<string> name = new BindableField<string>("Rex");
            using (BindableTextBox textBox = new BindableTextBox())
            {
                // Binding copies the field's current value into the box's text.
                textBox.Bind(new BindableTextBoxSettings(name));
                Assert.Equal("Rex", textBox.Text);

                textBox.Text = "  Max ";
                // Edits are trimmed before they are written to the field: "  Max " is stored as
                // "Max".
                Assert.Equal("Max", name.Value);

                name.Value = "Bo";
                // Changes to the field flow back into the box.
                Assert.Equal("Bo", textBox.Text);

                // Once disposed the box no longer follows the field.
                textBox.Dispose();
                name.Value = "Pip";
                Assert.Equal("Bo", textBox.Text);
            }
        }
    }
}
