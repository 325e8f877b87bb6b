using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.Client
{
    /// <summary>
    /// Lists a ToDoItem for every entity, of any store, that has a to-do time stamp, oldest first.
    /// The list is read once; the screens build a new one on each switch.
    /// </summary>
    public class ToDoUI : UserControl
    {
        public event EventHandler<ShowWizardEventArgs> ShowWizard;

        public ToDoUI()
        {
            Panel itemsPanel = new Panel();
            itemsPanel.Dock = DockStyle.Fill;
            itemsPanel.AutoScroll = true;
            itemsPanel.Padding = new Padding(5);

            Label titleLabel = new Label();
            titleLabel.Dock = DockStyle.Top;
            titleLabel.Height = 29;
            titleLabel.Padding = new Padding(9, 5, 0, 0);
            titleLabel.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold);
            titleLabel.Text = "To Do";

            // The title is added after the fill panel, so it is docked first and keeps its strip
            // at the top while the panel fills the rest.
            Controls.Add(itemsPanel);
            Controls.Add(titleLabel);

            List<KeyValuePair<IEntityDataStore, IEntity>> toDos = new List<KeyValuePair<IEntityDataStore, IEntity>>();
            // No store exists while no data file is loaded (the data-file wizard).
            if (DataController.EntityController != null)
            {
                foreach (IEntityDataStore entityDataStore in DataController.EntityController.EntityDataStores)
                {
                    foreach (IEntity entity in entityDataStore.Entities)
                    {
                        if (entity.ToDoTimeStamp.Value.HasValue)
                        {
                            toDos.Add(new KeyValuePair<IEntityDataStore, IEntity>(entityDataStore, entity));
                        }
                    }
                }
            }
            // Only entries whose stamp has a value were added, so every entry compared here has a
            // date.
            toDos.Sort(delegate(KeyValuePair<IEntityDataStore, IEntity> x, KeyValuePair<IEntityDataStore, IEntity> y)
            {
                return DateTime.Compare(x.Value.ToDoTimeStamp.Value.Value, y.Value.ToDoTimeStamp.Value.Value);
            });

            if (toDos.Count == 0)
            {
                Label noneLabel = new Label();
                noneLabel.Dock = DockStyle.Top;
                noneLabel.Text = "<None>";
                itemsPanel.Controls.Add(noneLabel);
            }
            // Top-docked controls stack upwards, so the newest is added first.
            for (int i = toDos.Count - 1; i >= 0; i--)
            {
                // For stamps A before B before C, C is added first and A last, so A ends up at the
                // top.
                ToDoItem toDoItem = new ToDoItem(toDos[i].Key, toDos[i].Value);
                toDoItem.Dock = DockStyle.Top;
                toDoItem.ShowWizard += ToDoItem_ShowWizard;
                itemsPanel.Controls.Add(toDoItem);
            }
        }

        protected void OnShowWizard(ShowWizardEventArgs e)
        {
            Utility.FireEvent(ShowWizard, this, e);
        }

        /// <summary>
        /// The item's event args are passed on unchanged to this control's listeners.
        /// </summary>
        private void ToDoItem_ShowWizard(object sender, ShowWizardEventArgs e)
        {
            OnShowWizard(e);
        }
    }
}
