/*
 * Value-type model holding an id, name and description for help center views, built from raw
 * values or from a CategoryModel plus the model of the view it came from.
 */
using ReactableMVP;

namespace JalveLix
{
    public struct HelpCenterViewModel : IViewModel
    {
        public IViewModel ParentModel;

        /// <summary>
        /// The call to this() zero-initializes the struct so its auto-properties can be assigned
        /// here.
        /// </summary>
        public HelpCenterViewModel(long id, string name, string description) : this()
        {
            Id = id;
            Name = name;
            Description = description;
        }

        public HelpCenterViewModel(CategoryModel categoryModel, IViewModel parentModel) : this()
        {
            // A null category leaves Id 0 and Name and Description null, but ParentModel is still
            // set.
            if (categoryModel != null)
            {
                Id = categoryModel.id;
                Name = categoryModel.name;
                Description = categoryModel.description;
            }
            ParentModel = parentModel;
        }

        public long Id { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }
    }
}
