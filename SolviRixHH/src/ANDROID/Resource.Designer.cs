#pragma warning disable 1591

namespace SolviRix.HH.ANDROID {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Android.Resource.Designer", "16.0.0.0")]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
    public partial class Resource : global::_Microsoft.Android.Resource.Designer.ResourceConstant {
        
        public Resource() : 
                base() {
        }
    }
}
#pragma warning restore 1591
