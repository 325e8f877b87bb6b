/*
 * Lists dog categories and routes each list action to a sub-wizard. DogCategoryListViewSettings
 * builds a two-column list from the category store, narrowed by the given filter settings.
 * CategoriesWizard shows its one step, then uses that step's ClickType and SelectedCategory to
 * pick an add, edit or delete wizard. When the sub-wizard finishes, it returns to the list step.
 */
using System;
using System.Collections.Generic;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.Binding.Collections;
using DalmeTia.KennelKeeper.Binding.Controls;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    public sealed class DogCategoryListViewSettings : SingleSelectBindableListViewSettings<DogCategory>
    {
        public DogCategoryListViewSettings(IBindableField<DogCategory> selectedValue, CategoryFilterSettings filterSettings)
            : base(selectedValue,
                    new BindableListViewColumn[] { new BindableListViewColumn("Name"), new BindableListViewColumn("Description") },
                    new DictionaryBindableListViewItemList<Guid, DogCategory>(
                        new FilteredBindableDictionary<Guid, DogCategory>(DataStore.DogCategories.Entities, filterSettings),
                        GetBindableListViewItemForDictionaryKeyValuePair),
                    0)
        {
            // Details view is what makes the Name and Description columns appear as columns in a
            // Windows Forms list view.
            View = new BindableField<System.Windows.Forms.View>(System.Windows.Forms.View.Details);
        }

        protected override DictionaryBindableListViewItemList<Guid, DogCategory>.GetBindableListViewItemForKeyValuePair GetItemList
        {
            get
            {
                // Wraps the same static item builder passed to the base constructor, so both paths
                // build identical rows.
                return new DictionaryBindableListViewItemList<Guid, DogCategory>.GetBindableListViewItemForKeyValuePair(GetBindableListViewItemForDictionaryKeyValuePair);
            }
        }

        private static BindableListViewItem GetBindableListViewItemForDictionaryKeyValuePair(KeyValuePair<Guid, DogCategory> keyValuePair)
        {
            // Cells follow the column order: the category name first, then its description.
            return new BindableListViewItem(
                keyValuePair.Value,
                keyValuePair.Value.Name,
                keyValuePair.Value.Description
                );
        }
    }

    public class CategoriesWizard : LeafWizard
    {
        private CategoriesWizardStep _categoriesWizardStep = new CategoriesWizardStep();

        public override string OutlineText
        {
            get
            {
                return "Dog Categories";
            }
        }

        public override IWizardStep GetFirstStep()
        {
            return _categoriesWizardStep;
        }

        public override Wizard GetNewWizard()
        {
            // Add passes no category, while Edit and Delete both act on the category currently
            // selected in the step.
            switch (_categoriesWizardStep.ClickType)
            {
                case ChooseFromListClickType.Add:
                    return new CategoryWizardParentWizard();
                case ChooseFromListClickType.Edit:
                    return new CategoryWizardParentWizard(_categoriesWizardStep.SelectedCategory);
                case ChooseFromListClickType.Delete:
                    return new DeleteCategoryWizard(_categoriesWizardStep.SelectedCategory);
                default:
                    // Any click type not handled above ends with an exception instead of a null
                    // wizard.
                    throw new InvalidOperationException("Unexpected option");
            }
        }
        public override NewWizardCompletedResult OnNewWizardCompleted(IWizard newWizard)
        {
            // Whatever the sub-wizard did, the category list step is shown again from the start.
            return NewWizardCompletedResult.GoToFirstStep;
        }
    }
}
