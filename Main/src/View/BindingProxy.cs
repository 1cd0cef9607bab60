using System.Windows;

namespace Main.View {
   /// <summary>
   /// BindingProxy to provide context to all data-bound controls in a grid.
   /// Used in the column template for view for database info.
   /// </summary>
   public class BindingProxy : Freezable {
      #region Methods

      /// <summary>
      /// Freezable requires this override; WPF calls it when cloning or freezing, so it must return
      /// a new BindingProxy or copies would be the wrong type.
      /// </summary>
      protected override Freezable CreateInstanceCore() {
         return new BindingProxy();
      }

      #endregion // Methods

      #region Data

      /// <summary>
      /// Being a Freezable, the proxy inherits the DataContext when placed in resources, so columns
      /// outside the visual tree can bind through Data.
      /// </summary>
      public object Data {
         get { return (object)GetValue(DataProperty); }
         set { SetValue(DataProperty, value); }
      }

      // Using a DependencyProperty as the backing store for Data.  This enables animation, styling, binding, etc...
      public static readonly DependencyProperty DataProperty =
          DependencyProperty.Register("Data", typeof(object),
          typeof(BindingProxy), new UIPropertyMetadata(null));

      #endregion // Data
   }
}
