/*
 * Base picture filter that accepts every picture; subclasses narrow it by overriding
 * ValueMatchesFilter and falling back here.
 */
using System;
using DalmeTia.KennelKeeper.DataModel;
using DalmeTia.KennelKeeper.Binding;

namespace DalmeTia.KennelKeeper.BusinessLogic {
    public class PictureFilterSettings : FilterSettings<Picture> {
        public PictureFilterSettings() {
        }

        public override Boolean ValueMatchesFilter(Picture value) {
            return true;
        }
    }
}
