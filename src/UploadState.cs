namespace EvreMex.Plugin.UploadBlog
{
    /// <summary>
    /// Progress stages of an upload run.
    /// </summary>
    public enum UploadState
    {
        Error,          // エラー
        Finish,         // 投稿終了
        UploadFile,     // ファイルをアップロード中
        UploadContent,  // 下書きのポストをアップロード中
        EditContent,    // ポストを推敲中
        UploadCategory, // カテゴリを送信中
        Puglish,        // 公開
        DeletePost,     // ポストを削除
    }

    public enum UploadResult
    {
        Success,    // 送信完了
        /// <summary>
        /// Warning means publishing failed.
        /// </summary>
        Warning,    // 公開に失敗
        Error
    }
}
