using DalmeTia.KennelKeeper.BusinessLogic;

// Makes ApplicationController.LoadTemplates offer this assembly's template.
[assembly: Template(typeof(DalmeTia.KennelKeeper.Templates.CategorizedTemplate.CategorizedTemplate))]
