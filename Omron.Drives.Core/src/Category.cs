namespace Omron.Drives.Core
{
    using System.Collections.Generic;
    using Omron.Common.DataModel;

    /// <summary>
    /// A parameter category or subcategory read from the catalog.
    /// </summary>
    [System.Serializable]
    public class Category : Omron.Drives.ICategory
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Category"/> class.
        /// </summary>
        public Category()
        {
            this.Children = new List<ICACategory>();
            this.Parameters = new List<ICAParameter>();
        }

        /// <summary>
        /// Gets or sets the category id.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets the category code.
        /// </summary>
        public string CategoryCode { get; set; }

        /// <summary>
        /// Gets or sets the caption.
        /// </summary>
        public string Caption { get; set; }

        /// <summary>
        /// Gets or sets the parent category.
        /// </summary>
        public ICACategory Parent { get; set; }

        /// <summary>
        /// Gets the child categories.
        /// </summary>
        public ICollection<ICACategory> Children { get; private set; }

        /// <summary>
        /// Gets the parameters of the category.
        /// </summary>
        public ICollection<ICAParameter> Parameters { get; private set; }

        /// <summary>
        /// Gets or sets the kind of the category; catalog categories are general ones.
        /// </summary>
        public Omron.Drives.CategoryType Type { get; set; }

        /// <summary>
        /// Copies the category with its own lists of children and parameters.
        /// </summary>
        /// <returns>The copy.</returns>
        public Category Clone()
        {
            Category copy = new Category();
            copy.SetCategoryValues(this.Id, this.Parent, new List<ICACategory>(this.Children), new List<ICAParameter>(this.Parameters), this.Caption);
            copy.CategoryCode = this.CategoryCode;
            copy.Type = this.Type;
            return copy;
        }

        /// <summary>
        /// Sets the values of the category.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="parent">The parent category.</param>
        /// <param name="children">The child categories.</param>
        /// <param name="parameters">The parameters.</param>
        /// <param name="caption">The caption.</param>
        public void SetCategoryValues(int id, ICACategory parent, ICollection<ICACategory> children, ICollection<ICAParameter> parameters, string caption)
        {
            this.Id = id;
            this.Parent = parent;
            this.Children = children;
            this.Parameters = parameters;
            this.Caption = caption;
        }
    }
}
