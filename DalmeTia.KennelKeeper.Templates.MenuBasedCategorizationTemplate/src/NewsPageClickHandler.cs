/*
 * Subclass of NewsPageWizardHandler that inherits its display, binding and upload behaviour and
 * overrides only Equals.
 */
using System;
using DalmeTia.KennelKeeper.BusinessLogic;

namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorizationTemplate
{
    public class NewsPageClickHandler : NewsPageWizardHandler
    {
        public NewsPageClickHandler(IWizard wiz) :base(wiz)
        {
        }

        /// <summary>
        /// True only for a NewsPageClickHandler (or subclass). The base class's Equals rejects this
        /// type, so the two handler kinds never match each other in either direction.
        /// </summary>
        public override Boolean Equals(IPageHandler iPageHandler)
        {
            if (iPageHandler == null)
            {
                    return false;
            }

            if (!(iPageHandler is NewsPageClickHandler))
            {
                return false;
            }

            return true;
        }
    }
}
