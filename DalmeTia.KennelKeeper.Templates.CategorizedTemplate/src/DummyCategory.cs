/*
 * Supplies fixed name and description text, plus a fixed Guid, for the placeholder category that
 * the category list shows when some visible dogs have no child category; the class only reads
 * these values.
 */
using System;

namespace DalmeTia.KennelKeeper.Templates.CategorizedTemplate
{
    public static class DummyCategory
    {
        private static string dummyCatName = "Undefined Category";
        private static string dummyDescription = "This category is automatically generated. To remove this category, please assign a category for dogs.";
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
