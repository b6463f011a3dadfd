namespace EvreMex.Plugin.UploadBlog.Properties
{
    
    
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("EvreMex.Plugin.UploadBlog.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   厳密に型指定されたこのリソース クラスを使用して、すべての resource lookups の
        ///   現在のスレッドの CurrentUICulture プロパティをオーバーライドします。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に類似した型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap img_Blog {
            get {
                object obj = ResourceManager.GetObject("img_Blog", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に類似した型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap img_Progress {
            get {
                object obj = ResourceManager.GetObject("img_Progress", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   閉じる に類似したローカライズされた文字列を検索します。
        /// </summary>
        internal static string str_Close {
            get {
                return ResourceManager.GetString("str_Close", resourceCulture);
            }
        }
        
        /// <summary>
        ///   本文を構成する属性を作成に失敗しました。 に類似したローカライズされた文字列を検索します。
        /// </summary>
        internal static string str_CreatePctAttr {
            get {
                return ResourceManager.GetString("str_CreatePctAttr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ファイルの読み取りに失敗しました。 に類似したローカライズされた文字列を検索します。
        /// </summary>
        internal static string str_FailFileRead {
            get {
                return ResourceManager.GetString("str_FailFileRead", resourceCulture);
            }
        }
        
        /// <summary>
        ///   カテゴリを取得するのに失敗しました。 に類似したローカライズされた文字列を検索します。
        /// </summary>
        internal static string str_GetCategory {
            get {
                return ResourceManager.GetString("str_GetCategory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   データの取得に失敗しました。 に類似したローカライズされた文字列を検索します。
        /// </summary>
        internal static string str_GetData {
            get {
                return ResourceManager.GetString("str_GetData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   本文が選択されていません。先に本文を構成する属性を決定してください。 に類似したローカライズされた文字列を検索します。
        /// </summary>
        internal static string str_NoMainAttr {
            get {
                return ResourceManager.GetString("str_NoMainAttr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ポストの投稿が完了しました。 に類似したローカライズされた文字列を検索します。
        /// </summary>
        internal static string str_PostArticleComplete {
            get {
                return ResourceManager.GetString("str_PostArticleComplete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   カテゴリの送信に失敗しました。 に類似したローカライズされた文字列を検索します。
        /// </summary>
        internal static string str_SendCategory {
            get {
                return ResourceManager.GetString("str_SendCategory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ブログへ送信 に類似したローカライズされた文字列を検索します。
        /// </summary>
        internal static string str_Upload {
            get {
                return ResourceManager.GetString("str_Upload", resourceCulture);
            }
        }
        
        /// <summary>
        ///   カードをブログへアップロード に類似したローカライズされた文字列を検索します。
        /// </summary>
        internal static string str_UploadCard {
            get {
                return ResourceManager.GetString("str_UploadCard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ファイルのアップロードが完了しました。 に類似したローカライズされた文字列を検索します。
        /// </summary>
        internal static string str_UploadFileComplete {
            get {
                return ResourceManager.GetString("str_UploadFileComplete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   UploadBlog に類似したローカライズされた文字列を検索します。
        /// </summary>
        internal static string UploadBlog {
            get {
                return ResourceManager.GetString("UploadBlog", resourceCulture);
            }
        }
    }
}
