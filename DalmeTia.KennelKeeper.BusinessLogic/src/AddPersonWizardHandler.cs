/*
 * Shows a read-only preview of one Person. DisplayWebPage opens null_contact.html and binds
 * sixteen text properties to paragraph elements, plus two comma-joined lists of the person's owned
 * and bred dogs. UnRegisterEvents disposes those same eighteen bindings, so it assumes
 * DisplayWebPage ran first. The upload file name is derived from the person's Id, and queries are
 * not supported.
 */
using System;
using DalmeTia.KennelKeeper.DataModel;
using DalmeTia.KennelKeeper.Binding.Collections;
using DalmeTia.KennelKeeper.Binding;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    public class AddPersonWizardHandler : DefaultPageHandler
    {
        /// <summary>
        /// The person being previewed. It is set by the constructor or SetEntity and must be
        /// non-null for DisplayWebPage and UploadFileName.
        /// </summary>
        private Person person;

        /// <summary>
        /// Each binding below is created in DisplayWebPage and disposed in UnRegisterEvents, and
        /// all of them are null until the page is displayed.
        /// </summary>
        private BindableElement<string> _displayName;
        private BindableElement<string> _title;
        private BindableElement<string> _firstName;
        private BindableElement<string> _lastName;
        private BindableElement<string> _address;
        private BindableElement<string> _city;
        private BindableElement<string> _stateProvince;
        private BindableElement<string> _zipPostalCode;
        private BindableElement<string> _country;
        private BindableElement<string> _homePhone;
        private BindableElement<string> _workPhone;
        private BindableElement<string> _fax;
        private BindableElement<string> _cell;
        private BindableElement<string> _pager;
        private BindableElement<string> _notes;
        private BindableElement<string> _category;

        private BindableListWithElementType<Dog> _ownedDogs;
        private BindableListWithElementType<Dog> _bredDogs;

        public AddPersonWizardHandler(Person _p)
        {
            person = _p;
        }

        public override DisplayWebPageResult DisplayWebPage()
        {
            updateWeb.GoToUrl("null_contact.html");          
            
			// All sixteen bindings use ElementType.Paragraph and an element id matching the person
			// property. The one exception is ZipPostalCode, which binds to the id ZIPPostalCode.
			_displayName = new BindableElement<string>(ElementType.Paragraph, "DisplayName", person.DisplayName);
			_title = new BindableElement<string>(ElementType.Paragraph, "Title", person.Title);
            _firstName = new BindableElement<string>(ElementType.Paragraph, "FirstName", person.FirstName);
			_lastName = new BindableElement<string>(ElementType.Paragraph, "LastName", person.LastName);
			_address = new BindableElement<string>(ElementType.Paragraph, "Address", person.Address);
			_city = new BindableElement<string>(ElementType.Paragraph, "City", person.City);
			_stateProvince = new BindableElement<string>(ElementType.Paragraph, "StateProvince", person.StateProvince);
			_zipPostalCode = new BindableElement<string>(ElementType.Paragraph, "ZIPPostalCode", person.ZipPostalCode);
			_country = new BindableElement<string>(ElementType.Paragraph, "Country", person.Country);
			_homePhone = new BindableElement<string>(ElementType.Paragraph, "HomePhone", person.HomePhone);
			_workPhone = new BindableElement<string>(ElementType.Paragraph, "WorkPhone", person.WorkPhone);
			_fax = new BindableElement<string>(ElementType.Paragraph, "Fax", person.Fax);
			_cell = new BindableElement<string>(ElementType.Paragraph, "Cell", person.Cell);
			_pager = new BindableElement<string>(ElementType.Paragraph, "Pager", person.Pager);
			_notes = new BindableElement<string>(ElementType.Paragraph, "Notes", person.Notes);
			_category = new BindableElement<string>(ElementType.Paragraph, "Category", person.Category);
			
			// A null dog entry gives empty text. Otherwise the prefix, registered name and suffix
			// are joined by single spaces, so a missing prefix leaves a leading space. The guid
			// key is ignored.
			_ownedDogs = new BindableListWithElementType<Dog>("OwnedDogs", person.OwnedDogs, 
                delegate(Dog value, Guid guid)
                    {
                        string dogInfo = string.Empty;
                        if (value != null)
                           dogInfo = string.Format("{0} {1} {2}", value.Prefix.Value, value.RegisteredName.Value, value.Suffix.Value);
                        
                        return dogInfo;

                    }, HTMLFormatType.Comma, ElementType.Paragraph);

			_bredDogs = new BindableListWithElementType<Dog>("BredDogs", person.BredDogs,
                delegate(Dog value, Guid guid)
                {
                    string dogInfo = string.Empty;
                    if (value != null)
						dogInfo = string.Format("{0} {1} {2}",value.Prefix.Value,value.RegisteredName.Value,value.Suffix.Value);
                    
                    return dogInfo;

                }, HTMLFormatType.Comma, ElementType.Paragraph);
			
			return DisplayWebPageResult.Result_OK;
        }

        /// <summary>
        /// Disposes the bindings in the same order they were created. If DisplayWebPage never ran,
        /// the first Dispose call throws on a null field.
        /// </summary>
        public override void UnRegisterEvents()
        {            
 			
			_displayName.Dispose();
			_title.Dispose();
            _firstName.Dispose();
			_lastName.Dispose();
			_address.Dispose();
			_city.Dispose();
			_stateProvince.Dispose();
			_zipPostalCode.Dispose();
			_country.Dispose();
			_homePhone.Dispose();
			_workPhone.Dispose();
			_fax.Dispose();
			_cell.Dispose();
			_pager.Dispose();
			_notes.Dispose();
			_category.Dispose();
			
			_ownedDogs.Dispose();
			_bredDogs.Dispose();
			
        }

        /// <summary>
        /// The page is read-only: Update does nothing and ForceUpdate returns false.
        /// </summary>
        public override void Update()
        {
           
        }

        public override void SetEntity(IEntity e)
        {
            // The as cast leaves person null for a non-Person entity. After that, Equals returns
            // false and UploadFileName cannot be built.
            person = e as Person;
        }

        public override void QueryInfo(QueryInfoData qInfo)
        {
            throw new NotSupportedException();
        }

        public override string UploadFileName
        {
            // The upload name is person, then the Id's text, then .html, so each person id maps to
            // its own file name.
            get { return String.Format("person{0}.html",person.Id); }
        }

        public override IEntity GetEntity()
        {
            return person; 
        }

        /// <summary>
        /// Handlers match only when this one holds a person, the other is this type or a subclass,
        /// and Person.Equals accepts the other handler's entity. A null person here never matches.
        /// </summary>
        public override bool Equals(IPageHandler iPageHandler)        
        {
            if (person == null || iPageHandler == null || !(iPageHandler is AddPersonWizardHandler))
                return false;

            return person.Equals(iPageHandler.GetEntity() as Person);
        }

        public override bool ForceUpdate()
        {
            return false;
        }
    }
}
