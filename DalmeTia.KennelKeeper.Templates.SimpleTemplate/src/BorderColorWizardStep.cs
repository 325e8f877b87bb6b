/*
 * Defines the wizard step for the dog page border color by pointing the inherited color-step
 * members at the entity's border field, with a fixed fallback color and one help tip.
 */
using System.Collections.Generic;
using DalmeTia.KennelKeeper.DataModel;
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.Binding;
using System.Drawing;

namespace DalmeTia.KennelKeeper.Templates.SimpleTemplate
{
    public sealed class BorderColorWizardStep : ColorWizardStep
    {
        public BorderColorWizardStep(SimpleTemplateWebSiteSettings entity)
            : base(entity)
        {
        }

        public override string Title
        {
            get { return "Select the settings for the border color on the dog page"; }
        }

        /// <summary>
        /// Despite its name, this returns the entity's BorderColor field rather than a font color
        /// field.
        /// </summary>
        protected override BindableField<SimpleTemplateWebSiteSettings.Color> FontColor
        {
            get { return base.Entity.BorderColor; }
        }

        protected override Color DefaultColor
        {
            // FromArgb with three arguments sets alpha to 255, so the result is the opaque color
            // 224, 217, 184.
            get { return Color.FromArgb(224, 217, 184); }
        }

        public override List<Tip> Tips
        {
            get
            {
                // A new list is built on every get, so changes a caller makes to it do not carry
                // over to later reads.
                return new List<Tip>
                {
                   new Tip ("What does the border color on the dog page setting control?",
                    "<p>The border color on the dog page setting controls the color of the borders around the dog information and any images on the dog page.</p>")
                };
            }
        }
    }
}
