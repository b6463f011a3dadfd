/*
 * Shows a progress window that uploads the given records to a blog over XML-RPC. On load it sets
 * the bar's range to the number of record indexes, starts a 20 ms timer that animates a spinner,
 * and starts a background worker. The worker fetches the blog's category list, then for each
 * record reads its title, text, category and optional image. It uploads any attached or embedded
 * pictures, rewrites their src to the returned URLs, creates the post and assigns its category.
 * Log and progress updates from the worker are marshalled to the UI thread with Invoke, and the
 * Cancel button becomes Close when the worker ends.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Security;

#endregion

namespace EvreMex.Plugin.UploadBlog
{
	public class PostForm : Form
	{
		private IContainer components;

		private System.Windows.Forms.ProgressBar pgbCards;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.ListView lstLog;
		private System.Windows.Forms.ColumnHeader clmMsg;
		private System.Windows.Forms.ImageList imglst;
		private System.ComponentModel.BackgroundWorker worker;
		private System.Windows.Forms.PictureBox pctProgress;
		private System.Windows.Forms.Timer timer;

		/// <summary>
		/// The container owns only the components built with it, here imglst and timer.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null ) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// The worker allows cancellation and reports through OnWorkPost and OnCompletePost. The
		/// timer's only job is to repaint the spinner.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PostForm));
			this.pgbCards = new System.Windows.Forms.ProgressBar();
			this.btnCancel = new System.Windows.Forms.Button();
			this.lstLog = new System.Windows.Forms.ListView();
			this.clmMsg = new System.Windows.Forms.ColumnHeader();
			this.imglst = new System.Windows.Forms.ImageList(this.components);
			this.worker = new System.ComponentModel.BackgroundWorker();
			this.pctProgress = new System.Windows.Forms.PictureBox();
			this.timer = new System.Windows.Forms.Timer(this.components);
			((System.ComponentModel.ISupportInitialize)(this.pctProgress)).BeginInit();
			this.SuspendLayout();
			// 
			// pgbCards
			// 
			this.pgbCards.AccessibleDescription = null;
			this.pgbCards.AccessibleName = null;
			resources.ApplyResources(this.pgbCards, "pgbCards");
			this.pgbCards.BackgroundImage = null;
			this.pgbCards.Font = null;
			this.pgbCards.Name = "pgbCards";
			// 
			// btnCancel
			// 
			this.btnCancel.AccessibleDescription = null;
			this.btnCancel.AccessibleName = null;
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.BackgroundImage = null;
			this.btnCancel.Font = null;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// lstLog
			// 
			this.lstLog.AccessibleDescription = null;
			this.lstLog.AccessibleName = null;
			resources.ApplyResources(this.lstLog, "lstLog");
			this.lstLog.BackgroundImage = null;
			this.lstLog.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.clmMsg});
			this.lstLog.Font = null;
			this.lstLog.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.lstLog.Name = "lstLog";
			this.lstLog.SmallImageList = this.imglst;
			this.lstLog.UseCompatibleStateImageBehavior = false;
			this.lstLog.View = System.Windows.Forms.View.Details;
			// 
			// clmMsg
			// 
			resources.ApplyResources(this.clmMsg, "clmMsg");
			// 
			// imglst
			// 
			this.imglst.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			resources.ApplyResources(this.imglst, "imglst");
			this.imglst.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// worker
			// 
			this.worker.WorkerSupportsCancellation = true;
			this.worker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.OnWorkPost);
			this.worker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.OnCompletePost);
			// 
			// pctProgress
			// 
			this.pctProgress.AccessibleDescription = null;
			this.pctProgress.AccessibleName = null;
			resources.ApplyResources(this.pctProgress, "pctProgress");
			this.pctProgress.BackgroundImage = null;
			this.pctProgress.Font = null;
			this.pctProgress.ImageLocation = null;
			this.pctProgress.Name = "pctProgress";
			this.pctProgress.TabStop = false;
			this.pctProgress.Paint += new System.Windows.Forms.PaintEventHandler(this.pctProgress_Paint);
			// 
			// timer
			// 
			this.timer.Interval = 20;
			this.timer.Tick += new System.EventHandler(this.OnTick);
			// 
			// PostForm
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = null;
			this.Controls.Add(this.pctProgress);
			this.Controls.Add(this.lstLog);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.pgbCards);
			this.Font = null;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Icon = null;
			this.Name = "PostForm";
			this.ShowInTaskbar = false;
			((System.ComponentModel.ISupportInitialize)(this.pctProgress)).EndInit();
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Connection settings and options; its credentials are inserted as-is into every XML
		/// template.
		/// </summary>
		TargetData data;
		/// <summary>
		/// Record IDs to post, in order; their count is the progress bar maximum.
		/// </summary>
		int[] indexes;
		/// <summary>
		/// Source of record data; pcttable holds pictures for body images, and when null, body
		/// images are left untouched.
		/// </summary>
		IFirebirdTable table, pcttable;

		public PostForm( TargetData data, int[] indexes, IFirebirdTable table, IFirebirdTable pcttable )
		{
			// Credentials and blog ID are XML-escaped here once, while title, text, category and
			// file name are escaped at each use.
			InitializeComponent();
			this.data = data;
			data.username = SecurityElement.Escape( data.username );
			data.password = SecurityElement.Escape( data.password );
			data.blogid = SecurityElement.Escape( data.blogid );

			this.indexes = indexes;
			this.table = table;
			this.pcttable = pcttable;
			// Added in this order so AddLog's image index means 0 information, 1 warning, 2 error.
			imglst.Images.Add( Plugin.Properties.Resources.img_Information );
			imglst.Images.Add( Plugin.Properties.Resources.img_Warning );
			imglst.Images.Add( Plugin.Properties.Resources.img_Error );
			// Narrows the single column so it still fits when a vertical scroll bar appears.
			clmMsg.Width = lstLog.Width - SystemInformation.VerticalScrollBarWidth;
		}

		protected override void OnLoad( EventArgs e )
		{
			base.OnLoad( e );
			pgbCards.Maximum = indexes.Length;
			pgbCards.Value = 0;
			// The timer starts before the worker. The spinner draws only while the worker is busy.
			timer.Start();
			worker.RunWorkerAsync();
		}

		void OnCompletePost( object sender, RunWorkerCompletedEventArgs e )
		{
			// Runs on the UI thread after the worker returns, whether it finished, was cancelled
			// or stopped on an error. A last Invalidate erases the spinner, since Paint draws
			// nothing once the worker is idle.
			pgbCards.Value = 0;
			btnCancel.Text = Properties.Resources.str_Close;
			timer.Stop();
			pctProgress.Invalidate();
		}

		public void AddLog( string msg, int img  )
		{
			// Called from the worker thread. Invoke re-enters this method on the UI thread and
			// waits for it. img indexes imglst, and newlines are removed so each entry stays on
			// one row.
			if( lstLog.InvokeRequired ) {
				lstLog.Invoke( new AddLogHandler( AddLog ), msg, img );
				return;
			}
			lstLog.Items.Add( DateTime.Now.ToLongTimeString() + " - " + msg.Replace( Environment.NewLine, string.Empty ), img );
		}

		private delegate void AddLogHandler( string msg, int img );

		private void SetProgress( int n )
		{
			// Same marshalling as AddLog, for the bar's value.
			if( pgbCards.InvokeRequired ) {
				pgbCards.Invoke( new SetProgressValueHandler( SetProgress ), n );
				return;
			}
			pgbCards.Value = n;
		}

		private delegate void SetProgressValueHandler( int n );

		void OnWorkPost( object sender, DoWorkEventArgs e )
		{
			// The image attribute is requested only when picture posting is enabled.
			DBAttrType type = DBAttrType.Title | DBAttrType.Text | DBAttrType.Category;
			if( data.postpicture ) {
				type |= DBAttrType.Image;
			}

			CreateCategoryList();

			foreach( int n in indexes ) {
				AddLog( string.Format(Properties.Resources.str_UploadCard, n), 0 );
				AddLog( Properties.Resources.str_GetData, 0 );
				DBAttributedData attr = table.GetAttributedValue( type, n );
				// Cancellation is checked only between steps, so a request already sent finishes
				// first.
				if( worker.CancellationPending == true )
					return;

				if( attr.image != null ) {
					AddLog( Properties.Resources.str_CreatePctAttr, 0 );
					// セッティング上限値を超えている場合リサイズ
					if( data.maxwidth != 0 && attr.image.Width > data.maxwidth ) {
						Size sz = UploadBlog.util.GetThumbnailSize( attr.image.Size, new Size( data.maxwidth, int.MaxValue ) );
						Bitmap bmp = new Bitmap( sz.Width, sz.Height );
						Graphics g = Graphics.FromImage( bmp );
						g.DrawImage( attr.image, new Rectangle( 0, 0, sz.Width, sz.Height ), new Rectangle( 0, 0, attr.image.Size.Width, attr.image.Size.Height ), GraphicsUnit.Pixel );
						attr.image.Dispose();
						attr.image = bmp;
						g.Dispose();
					}

					// Image転送
					MemoryStream stream = new MemoryStream();
					string ext = Path.GetExtension(attr.imgpath).ToLower();
					string filename = Path.GetFileNameWithoutExtension(attr.imgpath);

					// Lossless and palette formats are re-encoded as PNG, and everything else,
					// including files with no extension, as JPEG. For example "scan.TIFF" gives
					// ext ".tiff" and uploads as "scan.png".
					if (ext == ".png" || ext == ".tif" || ext == ".tiff" || ext == ".gif" || ext == ".bmp"){
						filename += ".png";
						attr.image.Save(stream, ImageFormat.Png);
					}else{
						filename += ".jpg";
						attr.image.Save(stream, ImageFormat.Jpeg);
					}

					// On success PostFile has replaced filename with the server's URL, which is
					// appended as a centered img tag. On a warning or error the text is posted
					// without the picture.
					if( PostFile( stream.ToArray(), ref filename ) == UploadResult.Success ) {
						attr.main = attr.main + "<br><br><center><img src=\"" + filename + "\" /></center>\n";
					}
					stream.Close();
				}

				if( worker.CancellationPending == true )
					return;

				
				// 本文中の画像を転送 
				// 直指定データが存在した場合のみ対象とする
				if( pcttable != null ) {
					List<UploadData> urlList = new List<UploadData>();

					// p1 takes "<img ... src=" and an optional quote, and p3 takes the path up to
					// the next space or quote. For <img src="local/a.png" alt="x">, p3 is
					// "local/a.png".
					MatchCollection mc = Regex.Matches(attr.main, "(?<p1>\\<\\s*img.*?src\\s*=\\s*\\\"?)(?<p3>.*?)(?<p2>[\\s\\\"].*?\\>)", RegexOptions.IgnoreCase );
					foreach( Match m in mc ) {
						UploadData item = new UploadData();
						item.path_before = m.Groups[ "p3" ].Value;
						item.path_after = item.path_before;
						byte[] img = null;
						// Paths starting with "local/" are read from disk relative to EditPath,
						// with the 6-character prefix removed. Other paths are looked up in
						// pcttable by record ID and path, with quotes doubled for the SQL literal.
						if( item.path_before.StartsWith( "local/" ) ) {
							string path = table.IFirebird.EditPath;
							string fpath = UploadBlog.util.ToAbsolutePath( path, item.path_before.Substring(6) );
							img = File.ReadAllBytes( fpath );

						} else {
							object o = pcttable.IFirebird.ExecScalar( string.Format( "SELECT BINARY FROM {0} WHERE ID={1} AND PATH='{2}';", pcttable.TableName, n, item.path_before.Replace( "'", "''" ) ) );
							img = o as byte[];
						}


						// Only successful uploads are kept. path_after then holds the server URL.
						if( img != null && PostFile( img, ref item.path_after ) == UploadResult.Success ) {
							urlList.Add( item );
						}
					}


					foreach( UploadData item in urlList ) {
						// Regex.Escape makes dots and other symbols in the old path match
						// literally. Every img tag using that path is rewritten, and attributes
						// before and after it are kept.
						string pattern = "(?<p1>\\<\\s*img.*?src\\s*=\\s*\\\"?)" + Regex.Escape( item.path_before ) + "(?<p2>[\\s\\\"].*?\\>)";
						string replacement = @"${p1}" + item.path_after + @"${p2}";
						attr.main = Regex.Replace( attr.main, pattern, replacement , RegexOptions.IgnoreCase );
					}

					if( worker.CancellationPending == true )
						return;
				}

				// ポスト NGの場合続行無し
				string postid;
				// A failed post ends the whole run, so later records are not sent. A category
				// warning only logs and moves on.
				if( NewPost( attr, out postid ) != UploadResult.Success )
					return;
				if( SendCategory( postid, attr.category ) == UploadResult.Error )
					return;

				AddLog( Properties.Resources.str_PostArticleComplete, 0 );
				// Advances the bar by one only after a record is fully posted.
				SetProgress( pgbCards.Value + 1 );

			}
		}

		/// <summary>
		/// ポストしたデータにカテゴリを登録する
		/// </summary>
		/// <param name="postid">ポストID</param>
		/// <param name="category">カテゴリ名</param>
		/// <returns>処理結果</returns>
		UploadResult SendCategory( string postid, string category )
		{
			// Returns Success without sending anything when the list was never loaded, the record
			// has no category, or its name is unknown. categories maps name to ID.
			if( categories != null && category != null && categories.ContainsKey( category ) ) {
				AddLog( Properties.Resources.str_SendCategory, 0 );
				string strman = string.Format( setcategory, postid, data.username, data.password, SecurityElement.Escape( categories[ category ] ) );
				try {
					string response = PostXml( strman );
					if( IsSuccess( response ) == false ) {
						AddLog( GetResultMessage( response ), 1 );
						return UploadResult.Warning;
					}
					return UploadResult.Success;
				} catch( Exception ex ) {
					AddLog( ex.Message, 2 );
					return UploadResult.Error;
				}
			}
			return UploadResult.Success;
		}


		/// <summary>
		/// {0} post ID, {1} user, {2} password, {3} category ID, sent as the primary category.
		/// </summary>
		static readonly string setcategory =
@"<?xml version=""1.0"" encoding=""UTF-8""?>
<methodCall>
  <methodName>mt.setPostCategories</methodName>
  <params>
    <param><value><string>{0}</string></value></param>
    <param><value><string>{1}</string></value></param>
    <param><value><string>{2}</string></value></param>
    <param>
      <value><array><data>
        <struct>
          <member>
            <name>categoryId</name>
            <value><string>{3}</string></value>
          </member>
          <member>
            <name>isPrimary</name>
            <value><boolean>1</boolean></value>
          </member>
        </struct>
      </data></array></value>
    </param>
  </params>
</methodCall>
";

		/// <summary>
		/// ポストを行う
		/// </summary>
		/// <param name="attr">属性付きデータ</param>
		/// <returns>ポストの結果</returns>
		UploadResult NewPost( DBAttributedData attr, out string postid )
		{
			DateTime dt;
			// Uses the current time when the record has no date or date posting is off. Otherwise
			// it uses the record's date, and with prestime that day's time of day is replaced by
			// the current hour, minute and second.
			if( attr.date1 == DateTime.MinValue || data.postdate == false ) {
				dt = DateTime.Now;
			} else {
				dt = attr.date1;
				if( data.prestime ) {
					DateTime now = DateTime.Now;
					dt = new DateTime( dt.Year, dt.Month, dt.Day, now.Hour, now.Minute, now.Second );
				}
			}

			// Untitled records are titled with the long form of the chosen date.
			string title = attr.title == null ? dt.ToLongDateString() : attr.title;
			// "o" is the round-trip ISO 8601 format.
			string strman = string.Format( newpost, data.blogid, data.username, data.password, SecurityElement.Escape( title ), SecurityElement.Escape( attr.main ), dt.ToString( "o" ) );
			try {
				string response = PostXml( strman );
				if( IsSuccess( response ) == false ) {
					// A fault is thrown so it shares the catch that logs it as an error and clears
					// postid.
					throw new Exception( GetResultMessage( response ) );
				}
				// On success the first value in the response, stripped of tags, is taken as the
				// new post's ID.
				postid = GetResultMessage( response );
				return UploadResult.Success;
			} catch( Exception ex ) {
				AddLog( ex.Message, 2 );
				postid = null;
				return UploadResult.Error;
			}
		}

		/// <summary>
		/// {0} blog ID, {1} user, {2} password, {3} title, {4} body, {5} date. The final boolean is
		/// metaWeblog's publish flag.
		/// </summary>
		static readonly string newpost =
@"<?xml version=""1.0"" encoding=""UTF-8"" ?>
<methodCall>
    <methodName>metaWeblog.newPost</methodName>
    <params>
        <param>
            <value><string>{0}</string></value>
        </param>
        <param>
            <value><string>{1}</string></value>
        </param>
        <param>
            <value><string>{2}</string></value>
        </param>
        <param>
            <value>
                <struct>
                    <member>
                        <name>title</name><value><string>{3}</string></value>
                    </member>
                    <member>
                        <name>description</name><value><string>{4}</string></value>
                    </member>
                    <member>
                        <name>dateCreated</name><value><string>{5}</string></value>
                    </member>
                </struct>
            </value>
        </param>
        <param>
            <value><boolean>1</boolean></value>
        </param>
    </params>
</methodCall>";

		/// <summary>
		/// {0} blog ID, {1} user, {2} password.
		/// </summary>
		static readonly string categorylist =
@"<?xml version=""1.0"" encoding=""UTF-8""?>
<methodCall>
  <methodName>mt.getCategoryList</methodName>
  <params>
     <param><value><string>{0}</string></value></param>
     <param><value><string>{1}</string></value></param>
     <param><value><string>{2}</string></value></param>
   </params>
</methodCall>
";


		/// <summary>
		/// Category name to ID, rebuilt by CreateCategoryList; null before the first call.
		/// </summary>
		Dictionary<string, string> categories;

		/// <summary>
		/// カテゴリリストの作成
		/// </summary>
		/// <returns>処理結果</returns>
		public UploadResult CreateCategoryList()
		{
			AddLog( Properties.Resources.str_GetCategory, 0 );
			categories = new Dictionary<string, string>();
			string strman = string.Format( categorylist, data.blogid, data.username, data.password );
			try {
				string response = PostXml( strman );
				if( IsSuccess( response ) == false ) {
					AddLog( GetResultMessage( response ), 1 );
					return UploadResult.Warning;
				}

				// Walks each <string>…</string> in order and pairs them two by one; 8 and 9 are
				// the tag lengths. "<string>3</string>…<string>News</string>" stores
				// categories["News"] = "3". A repeated name makes Add throw, which is logged as an
				// error and keeps the pairs read so far.
				int begin = 0;
				int end;
				int idx = 0;
				string[] arg = new string[2];
				while( (begin = response.IndexOf( "<string>", begin )) != -1 ) {
					begin += 8;
					end = response.IndexOf( "</string>", begin );
					if( end == -1 )
						break;
					arg[ idx % 2 ] = response.Substring( begin, end - begin );
					if( (idx % 2) == 1 ) {
						categories.Add( arg[ 1 ], arg[ 0 ] );
					}

					idx++;
					begin = end + 9;
				}

				return UploadResult.Success;
			} catch( Exception ex ) {
				AddLog( ex.Message, 2 );
				return UploadResult.Error;
			}



		}

		/// <summary>
		/// The template is split in three: the Base64 data and the escaped file name are
		/// concatenated between the parts, not passed to string.Format.
		/// </summary>
		static readonly string sendfile =
@"<?xml version=""1.0"" encoding=""UTF-8"" ?>
<methodCall>
    <methodName>metaWeblog.newMediaObject</methodName>
    <params>
        <param>
            <value><string>{0}</string></value>
        </param>
        <param>
            <value><string>{1}</string></value>
        </param>
        <param>
            <value><string>{2}</string></value>
        </param>
        <param>
            <value>
                <struct>
                    <member>
                        <name>bits</name><value><base64>";
		static readonly string sendfile2 =
			"</base64></value>\n" +
			"                    </member>\n" +
			"                    <member>\n" +
			"                        <name>name</name><value><string>";
		static readonly string sendfile3 =
			"</string></value>\n" +
			@"                    </member>
                </struct>
            </value>
        </param>
    </params>
</methodCall>";


		/// <summary>
		/// ファイルのアップロード
		/// </summary>
		/// <param name="buffer">ファイルデータ</param>
		/// <param name="filename">
		/// 指定ファイル名を入力<br/>
		/// アップロード成功時は転送先のファイルパスが設定される
		///</param>
		/// <returns>処理結果</returns>
		UploadResult PostFile( byte[] buffer, ref string filename )
		{
			// On success filename becomes the text of the response's first <string>, trimmed of
			// whitespace, which callers use as the uploaded file's URL. A fault returns Warning
			// and an exception returns Error, leaving filename unchanged.
			AddLog( string.Format( Properties.Resources.str_Upload, filename ), 0 );
			string strman = string.Format( sendfile, data.blogid, data.username, data.password );
			strman += Convert.ToBase64String( buffer );
			strman += sendfile2;
			strman += SecurityElement.Escape( filename );
			strman += sendfile3;

			try {
				string response = PostXml( strman );
				if( IsSuccess( response ) == false ) {
					AddLog( GetResultMessage( response ), 1 );
					return UploadResult.Warning;
				}
				int upos = response.IndexOf( "<string>" ) + 8;
				filename = response.Substring( upos, response.IndexOf( "</string>", upos ) - upos ).Trim( '\r', '\n', '\t', ' ' );
				AddLog( Properties.Resources.str_UploadFileComplete, 0 );
				return UploadResult.Success;
			} catch( Exception ex ) {
				AddLog( ex.Message, 2 );
				return UploadResult.Error;
			}
		}


		/// <summary>
		/// XMLのポストを行う
		/// </summary>
		/// <param name="xml">送信するXML文字列</param>
		/// <returns>受信したレスポンス</returns>
		string PostXml( string xml )
		{
			WebResponse wres = null;
			StreamWriter sw = null;
			StreamReader sr = null;

			try {
				// Sends the XML as a UTF-8 POST to data.host. Network and HTTP errors are not
				// caught here but by each caller.
				HttpWebRequest req = (HttpWebRequest)WebRequest.Create( data.host );
				req.UserAgent = "EvreMex";
				req.ContentType = "text/xml";
				req.Method = "POST";
				Stream st = req.GetRequestStream();
				sw = new StreamWriter( st, Encoding.UTF8 );
				sw.Write( xml );
				// The writer is closed before GetResponse so the request body is complete, then
				// set to null so finally does not close it again.
				sw.Close();
				sw = null;

				wres = req.GetResponse();
				st = wres.GetResponseStream();
				sr = new StreamReader( st, Encoding.UTF8 );
				return sr.ReadToEnd();
			} finally {
				if( sr != null )
					sr.Close();
				if( sw != null )
					sw.Close();
				if( wres != null )
					wres.Close();
			}
		}

		/// <summary>
		/// レスポンスから成功失敗を判定
		/// </summary>
		/// <param name="resxml">レスポンス</param>
		/// <returns>true:成功 false:失敗</returns>
		bool IsSuccess( string resxml )
		{
			// Any "<fault>" text anywhere in the response counts as failure.
			return resxml.Contains( "<fault>" ) == false;
		}

		/// <summary>
		/// レスポンスから結果のメッセージを返す
		/// </summary>
		/// <param name="resxml">レスポンス</param>
		/// <returns>メッセージ</returns>
		string GetResultMessage( string resxml )
		{
			string message;
			// For a fault the search starts at faultString, so its value is taken. Otherwise the
			// first value in the response is used.
			int index = resxml.IndexOf( "<fault>" );
			if( index != -1 ) {
				index = resxml.IndexOf( "faultString" );
			} else {
				index = 0;
			}
			index = resxml.IndexOf( "<value>", index );
			if( index != -1 ) {
				index += 7;
				message = resxml.Substring( index, resxml.IndexOf( "</value>", index ) - index );
				// Inner tags are stripped, so "<value><string>42</string></value>" gives "42".
				// With no value element the result is "OK" or "Fault".
				message = Regex.Replace( message, "<.*?>", "" );
				message = message.Trim( '\r', '\n', '\t', ' ' );
			} else {
				message = IsSuccess( resxml ) ? "OK" : "Fault";
			}
			return message;
		}



		/// <summary>
		/// 上げるファイル
		/// </summary>
		private class UploadData
		{
			/// <summary>
			/// Before:パス
			/// </summary>
			public string path_before;
			/// <summary>
			/// After :パス
			/// </summary>
			public string path_after;
		}

		private void btnCancel_Click( object sender, EventArgs e )
		{
			// While posting, the dialog result is Cancel and cancellation is requested. The form
			// closes at once, and the worker stops at its next check.
			if( worker.IsBusy ) {
				DialogResult = System.Windows.Forms.DialogResult.Cancel;
				worker.CancelAsync();
			} else {
				DialogResult = System.Windows.Forms.DialogResult.OK;
			}
			Close();
		}


		/// <summary>
		/// Frame counter; each painted frame turns the spinner 4.5 degrees more, so 80 frames make
		/// one turn, about 1.6 s at the nominal 20 ms tick.
		/// </summary>
		int anim = 0;
		private void pctProgress_Paint( object sender, PaintEventArgs e )
		{
			if( worker.IsBusy == true ) {
				Matrix mat = new Matrix();
				// Moving by -10, rotating, then moving back by 10 turns the 20 by 20 image about
				// its center.
				mat.Translate( -10, -10, MatrixOrder.Append );
				mat.Rotate( 4.5f * anim, MatrixOrder.Append );
				mat.Translate( 10, 10, MatrixOrder.Append );
				Graphics g = e.Graphics;
				g.Transform = mat;
				g.InterpolationMode = InterpolationMode.Bilinear;
				g.DrawImage( Plugin.UploadBlog.Properties.Resources.img_Progress, new RectangleF( 0, 0, 20, 20 ), new RectangleF( 0, 0, 20, 20 ), GraphicsUnit.Pixel );
				g.ResetTransform();
				mat.Dispose();
				anim++;
			}
		}

		private void OnTick( object sender, EventArgs e )
		{
			// Each tick forces a repaint, and each repaint advances the animation.
			pctProgress.Invalidate();
		}
	}
}
