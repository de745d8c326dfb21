/*
 * Keeps selection state for a TemplateSequence: one BitArray per block marks selected items, one
 * bit per block marks blocks with any selection, and FeaturesSelected fires after each
 * setSelections call.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using com.seqexpress.genome.model;

namespace com.seqexpress.genome.widget {
    public class FeatureSelectionModel {
        public int ID;
        private TemplateSequence template;
        private BitArray[] innerSelections;
        private BitArray featureSelections;
        protected int[,] SelectedItems;
        private EventHandler ds;

        /// <summary>
        /// Each inner bit array gets one bit per element of its block, all initially false.
        /// </summary>
        public FeatureSelectionModel(TemplateSequence tt) {
            this.template = tt;
            innerSelections = new BitArray[template.blocks.Length];
            for (int i = 0; i < innerSelections.Length; i++) {
                innerSelections[i] = new BitArray(template.blocks[i].Length, false);
            }
            featureSelections = new BitArray(template.blocks.Length);
        }

        /// <summary>
        /// Counts handlers through the delegate's invocation list; returns zero when none are
        /// subscribed.
        /// </summary>
        public int NumberListeners {
            get { return ds == null ? 0 : ds.GetInvocationList().Length; }
        }

        /// <summary>
        /// Each row of itempairs is a (block, item) pair: {{2,5}} sets featureSelections[2] and
        /// innerSelections[2][5]. Item bits are cleared first, and the array is kept by reference
        /// for getSelections.
        /// </summary>
        public void setSelections(int[,] itempairs) {
            SelectedItems = itempairs;
            for (int i = 0; i < innerSelections.Length; i++) {
                innerSelections[i].SetAll(false);
            }
            for (int i = 0; i < itempairs.GetLength(0); i++) {
                if (!featureSelections[itempairs[i, 0]]) featureSelections[itempairs[i, 0]] = true;
                innerSelections[itempairs[i, 0]][itempairs[i, 1]] = true;
            }
            if (ds != null) ds(this, EventArgs.Empty);
        }

        public int[,] getSelections() {
            return SelectedItems;
        }

        public bool isFeatureSelected(int track) {
            return featureSelections[track];
        }

        public TemplateSequence getTemplate() {
            return template;
        }

        public bool isSelected(int track, int item) {
            if (innerSelections == null) return false;
            else return innerSelections[track][item];
        }

        /// <summary>
        /// Add and remove are synchronized on the instance, so concurrent subscriptions don't
        /// overwrite each other.
        /// </summary>
        public event EventHandler FeaturesSelected {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { ds += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { ds -= value; }
        }
    }
}
