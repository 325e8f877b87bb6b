using System;

namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorizationTemplate
{
	/// <summary>
	/// Stands for the dogs without a category, which the pages list as one more category.
	/// </summary>
	public static class DummyCategory
	{
		private static string dummyCatName = "Undefined Category";
		private static string dummyDescription = "This category is automatically generated. To remove this category, please assign a category for dogs.";
		/// <summary>
		/// Fixed Guid so the generated category is recognised the same way across page builds.
		/// </summary>
		private static Guid DummyGuid = new Guid("12341234123412341234123412341234");

		public static string GetDummyCategoryName()
		{
			return dummyCatName;
		}

		public static string GetDummyCategoryDescription()
		{
			return dummyDescription;
		}

		public static Guid GetDummyGuid()
		{
			return DummyGuid;
		}
	}
}
