/*
 * Turns HTML directory listings, as an HTTP proxy returns them for FTP URLs, into FtpFileInfo
 * records. GetProxyType reports whether any page line carries the Squid signature comment.
 * ParseSquid handles one Squid line: it removes the anchors, then reads a fixed 12-character date
 * column followed by a size with an optional unit suffix. ParseCommon takes the name from the
 * first anchor and sorts the remaining tab- or &nbsp;-separated fields into date, time and size.
 * Both parsers fill user, group and permission with dash placeholders, and every helper is static
 * and builds its regexes per call, so no state is shared between calls.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;


namespace Ralvanex.Utilities.Ftp
{
	public enum FtpListTypes
	{
		Auto,
		Unix,
		MsDos,
		Other
	}


	#region HTML特有メソッドの追加

	/// <summary>
	/// Fftpの内部で使用されたHTML特有メソッド群
	/// </summary>
	/// <remarks>
	/// 各プロキシ特有の間違った書式に正常な値を格納する。
	/// 実処理はFTPと大差が無い（RFC959に準拠していない場合のテストサイトが少なく、プロキシによる改変でDIRコマンドがMSDOS形式に戻ったりする）
	/// </remarks>
	public class HtmlParser
	{
		#region 静的クラス

		/// <summary>
		/// HTMLで返ってくるリストのうち使用できて、かつマッチングできるプロキシの名前を表します
		/// </summary>
		public enum ProxyNames
		{
			Squid,
			Unknown
		}

		/// <summary>
		/// 安定してライン間を検索できたプロキシの名前をコメント文で返します
		/// </summary>
		public class MatchingNameStrings
		{
			/// <summary>
			/// This is a regex pattern, not a literal string: GetProxyType matches it
			/// case-insensitively, so any HTML comment with "by Squid" between other text
			/// qualifies.
			/// </summary>
			public const string Squid = "<!-- HTML .+ by Squid .+ -->";
		}

		/// <summary>
		/// 日付・時刻・サイズの文字列を保持します
		/// </summary>
		private class DateTimeSizeStrings
		{
			public string Date = string.Empty;
			public string Time = string.Empty;
			public string Size = string.Empty;
		}

		#endregion


		/// <summary>
		/// 静的メソッド
		/// 引数の内容からプロキシの名前を推定する
		/// </summary>
		/// <param name="lines">該当ディレクトリのディレクトリ名行を持つコメント</param>
		/// <returns></returns>
		public static ProxyNames GetProxyType(string[] lines)
		{
			// Starts as Unknown, so an empty array or a page with no matching line gives Unknown;
			// the loop stops at the first matching line.
			ProxyNames type = ProxyNames.Unknown;
			Regex re = new Regex(MatchingNameStrings.Squid, RegexOptions.IgnoreCase | RegexOptions.Compiled);

			foreach (string line in lines)
			{
				if (re.IsMatch(line))
				{
					type = ProxyNames.Squid;
					break;
				}
			}

			return type;
		}

		/// <summary>
		/// <img>タグの方がファイル種別の情報が豊富なので、<br />
		/// そちらで判定できた場合はそれを優先して返す
		/// </summary>
		/// <param name="line"></param>
		/// <returns></returns>
		public static FtpFileInfo ParseCommon(string line)
		{
			FtpFileInfo fileinfo = null;
			FtpFileInfo.FileTypes filetype = FtpFileInfo.FileTypes.Unknown;

			//
			// aタグが無い場合は抜ける
			//
			string strippedLine;
			// strippedLine comes back with every anchor removed, so the later field split sees
			// only the date, size and image remnants.
			string filename = GetNameFromHttpProxyList(line, out strippedLine);
			if (string.IsNullOrEmpty(filename))
			{
				return null;
			}

			//
			// 余計な記号を削る
			//
			if (filename.EndsWith("/"))
			{
				// TrimEnd removes every trailing slash, so "sub//" becomes "sub". A trailing slash
				// alone marks a directory before any image or size check.
				filename = filename.TrimEnd('/');
				filetype = FtpFileInfo.FileTypes.Directory;
			}

			//
			// 自信の参照が末尾に加わってしまってた場合の対処
			// Squid（やSufin等SquidベースのUNIXプロキシ）のドキュメントと実装を盲目的に従った結果こうなった
			//
			if (filename == "." || filename == "..")
			{
				return null;
			} 

			//
			// <img>タグが含まれているのであれば
			// それらのタグを先に削除しておく
			//
			string[] images = GetTagsOfImage(strippedLine);
			foreach (string image in images)
			{
				if (string.IsNullOrEmpty(image))
				{
					continue;
				}

				string altstr = GetInAttributeOfAlt(image);
				if (!string.IsNullOrEmpty(altstr))
				{
					// This is a case-insensitive substring match, so any alt text containing DIR
					// marks a directory. Each image is removed from the line whether or not it
					// matched, so its markup never reaches the split.
					Regex dirRe = new Regex("DIR", RegexOptions.IgnoreCase | RegexOptions.Compiled);
					if (dirRe.IsMatch(altstr))
					{
						filetype = FtpFileInfo.FileTypes.Directory;
					} 
				}
				strippedLine = strippedLine.Replace(image, "");
			}

			strippedLine = StripAllTags(strippedLine);
			// For example, "05-Mar-01\t\t4096" splits into two fields. Empty pieces between
			// adjacent separators are dropped.
			string[] sepline = strippedLine.Split(new string[] { "\t", "&nbsp;" }, StringSplitOptions.RemoveEmptyEntries);

			if (sepline.Length >= 1)
			{
				string mdate, mtime, msize;
				GetDateTimeSizeFromSepalatedString(sepline, out mdate, out mtime, out msize);

				fileinfo = new FtpFileInfo();

				fileinfo.Name = filename;
				fileinfo.Group = "----";
				fileinfo.User = "----";
				fileinfo.Permission = "----------";

				fileinfo.Date = mdate;
				fileinfo.Time = mtime;

				// A type already fixed by a slash or an image wins. Only an Unknown type lets the
				// size field decide, and only files get a parsed size, so directories keep the
				// default size.
				if (filetype == FtpFileInfo.FileTypes.Unknown)
				{
					// "<DIR>" is the marker GetSizeFromHttpProxyList produces for DIR or Directory
					// text.
					if (string.Compare(msize, "<DIR>", true) == 0)
					{
						filetype = FtpFileInfo.FileTypes.Directory;
					}
					else
					{
						filetype = FtpFileInfo.FileTypes.File;
						long size;
						// On a failed parse size is 0, so a missing or non-numeric size gives size 0,
						// not an error.
						long.TryParse(msize, out size);	// バイト単位以外で返ってくる可能性は皆無
						fileinfo.Size = size;
					}
				}

				fileinfo.FileType = filetype;
			}
			else
			{
				fileinfo = null;
			}


			return fileinfo;

		}
		
		/// <summary>
		/// 引数に含まれるstringのうち、<br />
		/// 日時を表現出来たものを返します。
		/// </summary>
		/// <param name="sepstrs"></param>
		private static void GetDateTimeSizeFromSepalatedString(string[] sepstrs, out string date, out string time, out string size)
		{
			date = string.Empty;
			time = string.Empty;
			size = string.Empty;

			//
			// Squid（やSufin等SquidベースのUNIXプロキシ）が
			// 800を超える数を「日付要素にスペースを含めずに」返すため、
			// とりあえず落ち着くまでは別処理。
			//
			// squidより上位のレイヤで何もしなかった場合はこの上側の処理に行くことになる。
			//
			if (sepstrs.Length == 1)
			{
				string str = sepstrs[0].Trim();
				// 全部スペースで分くて再チェックする。
				Regex re = new Regex("^([0-9]+) ([A-Z][A-Z][A-Z]) ", RegexOptions.IgnoreCase | RegexOptions.Compiled);
				if (re.IsMatch(str))
				{
					string[] fields = str.Split(' ');

					// $1 サイズ
					string sizestr = GetSizeFromHttpProxyList(fields[0]);
					if (!string.IsNullOrEmpty(sizestr))
					{
						size = sizestr;
					}
					

					// $2 月
					// $3 日
					// $5 時刻
					// $4 年（or時刻）
					string dateText = string.Empty;
					for (int i = 1; i < fields.Length; i++)
					{
						// Split(' ') keeps empty entries for runs of spaces, so the rebuilt text
						// may hold double spaces; these are harmless because the date parser
						// splits again with RemoveEmptyEntries.
						dateText += fields[i] + " ";
					}
					dateText = dateText.Trim();
					string newdate, newtime;
					if (TryGetDateTimeFromHttpProxyList(dateText, out newdate, out newtime))
					{
						date = newdate;
						time = newtime;
					}
				}
				else
				{
					GetDateTimeOrSize(str, ref date, ref time, ref size);
				}
			}
			else
			{
				//
				// それ以外の場合は日付フィールドを探して落とす
				//
				foreach (string sepstr in sepstrs)
				{
					// Each field can overwrite an earlier one, so the last size and the last
					// parsable date in the line win.
					GetDateTimeOrSize(sepstr, ref date, ref time, ref size);
				}
			}

			if (string.IsNullOrEmpty(date))
			{
				// A time without a date is dropped, so callers never get a lone time.
				time = string.Empty;
			}
		}

		/// <summary>
		/// 上記と大体同じだが、1要素ずつ処理する版
		/// </summary>
		/// <param name="text"></param>
		/// <param name="date"></param>
		/// <param name="time"></param>
		/// <param name="size"></param>
		private static void GetDateTimeOrSize(string text, ref string date, ref string time, ref string size)
		{
			string sepstr = text.Trim();

			// まず、サイズチェック
			string checkedSizestr = GetSizeFromHttpProxyList(sepstr);
			if (!string.IsNullOrEmpty(checkedSizestr))
			{
				// 日付処理を一緒に入れてもいいが、
				// 日付を省略して日付が以前の値のまま更新されない可能性がある
				size = checkedSizestr;
				return;
			}

			string checkedDate;
			string checkedTime;
			// Date and time change only on a successful parse, so values from earlier fields
			// survive a field that does not parse.
			if (TryGetDateTimeFromHttpProxyList(sepstr, out checkedDate, out checkedTime))
			{
				date = checkedDate;
				time = checkedTime;
			}
		}

		/// <summary>
		/// Returns {date, time, size, name} in that order. Each tab- or &amp;nbsp;-separated piece
		/// is tried as an anchor name, then as a size, then as a date, and later matches overwrite
		/// earlier ones.
		/// </summary>
		public static string[] StripTags(string line)
		{
			// Splitting on tabs and &nbsp; needs at least two fields; otherwise the single-element
			// empty array signals no entry.
			string[] sepline = line.Split(new string[] { "\t", "&nbsp;" }, StringSplitOptions.RemoveEmptyEntries);
			string[] return_sepline;

			if (sepline.Length >= 2)
			{
				string fileName = string.Empty;
				string fileSize = string.Empty;
				string fileDate = string.Empty;
				string fileTime = string.Empty;

				foreach (string sepword in sepline)
				{
					string checkedName = GetNameFromHttpProxyList(sepword);
					if (!string.IsNullOrEmpty(checkedName))
					{
						fileName = checkedName;
					}
					else
					{
						string sizestr = GetSizeFromHttpProxyList(sepword);
						if (!string.IsNullOrEmpty(sizestr))
						{
							fileSize = sizestr;
						}
						else
						{
							string checkedDate, checkedTime;
							if (TryGetDateTimeFromHttpProxyList(sepword, out checkedDate, out checkedTime))
							{
								fileDate = checkedDate;
								fileTime = checkedTime;
							}
						}
					}
				}


				// 取りこぼしがあった場合の処理
				if (string.IsNullOrEmpty(fileDate))
				{
					// The placeholders keep the date and time slots non-empty for callers when no
					// date was found.
					fileDate = "00-00-00";
				}
				if (string.IsNullOrEmpty(fileTime))
				{
					fileTime = " ";
				}

				return_sepline = new string[] { fileDate, fileTime, fileSize, fileName };
			}
			else
			{
				// A line with fewer than two fields yields a one-element array holding an empty
				// string instead of four slots.
				return_sepline = new string[] { string.Empty };
			}

			return return_sepline;
		}

		public static FtpFileInfo ParseSquid(string line)
		{
			FtpFileInfo.FileTypes filetype = FtpFileInfo.FileTypes.Unknown;
			string filename = string.Empty;

			// aタグ類はすべての項目からもっとも明確に獲れるので先に無くしておく
			string[] anchors = GetTagsOfAnchor(line);
			if (anchors != null && anchors.Length > 0)
			{
				string strippedLine = line;
				foreach (string anchor in anchors)
				{
					strippedLine = strippedLine.Replace(anchor, "");

					// An anchor that holds an image decides the type from its alt text. The inner
					// loop stops at the first [FILE] or [DIR] image, and other alt values leave
					// the type unchanged.
					string[] images = GetTagsOfImage(anchor);
					if (images != null && images.Length > 0)
					{
						foreach (string image in images)
						{
							string altstr = GetInAttributeOfAlt(image).Trim();
							if (string.Compare(altstr, "[FILE]", true) == 0)
							{
								filetype = FtpFileInfo.FileTypes.File;
								break;
							}
							else if (string.Compare(altstr, "[DIR]", true) == 0)
							{
								filetype = FtpFileInfo.FileTypes.Directory;
								break;
							}
						}
					}
					else
					{
						// An anchor without an image supplies the name; if several do, the last
						// non-empty one wins.
						string checkedFileName = StripAllTags(anchor);
						filename = string.IsNullOrEmpty(checkedFileName) ? filename : checkedFileName;
					}
				}

				#region 警告対策
				string filedate = string.Empty;
				string filetime = " ";
				long filesize = 0;
				#endregion

				// DateTimeで取れない時は一応空文字
				if (!string.IsNullOrEmpty(strippedLine))
				{
					// After the anchors are gone, the remaining text is read as a 12-character
					// date column followed by the size. Trimming leading and trailing dots and
					// spaces lines up the column start.
					string strippedLineText = strippedLine.Trim('.', ' ');
					if (strippedLineText.Length >= 12)
					{
						string dateString = strippedLineText.Substring(0, 12);
						bool yearAssumed = false;
						Regex rex = new Regex(":", RegexOptions.Compiled);
						// A colon in the column means it holds a clock time instead of a year. The
						// third token becomes the time, and the date is rebuilt from the month,
						// the day and the current year.
						if (rex.IsMatch(dateString))
						{
							string[] splittedDateString = dateString.Split(new char[] { ' ' },StringSplitOptions.RemoveEmptyEntries);
							if (splittedDateString.Length >= 3)
							{
								filetime = splittedDateString[2];
								// A listing with a clock time has no year, so the current year is
								// assumed; a date after today is from last year.
								dateString = splittedDateString[0] + " " + splittedDateString[1] + " " + DateTime.Now.Year;
								yearAssumed = true;
							}
						}

						// The double-space forms match the year layout that fills the 12-character
						// column, for example "MMM dd  yyyy" is 3+1+2+2+4 = 12 characters.
						string[] formats =
						{
							"MMM dd  yyyy", "MMM  d  yyyy", "MMM d  yyyy",
							"MMM dd yyyy", "MMM d yyyy"
						};

						DateTime parsedDate;
						if (DateTime.TryParseExact(dateString, formats, System.Globalization.CultureInfo.CreateSpecificCulture("en-us"), System.Globalization.DateTimeStyles.None, out parsedDate))
						{
							if (yearAssumed && parsedDate > DateTime.Today)
							{
								parsedDate = parsedDate.AddYears(-1);
							}
							filedate = parsedDate.ToString("yyyy/MM/dd");
						}

						if (strippedLineText.Length >= 13)
						{
							// For example, "12K" gives unit K and 12 × 1024 = 12288, while "3M"
							// gives 3 × 1048576 = 3145728. A size with no suffix keeps multiplier
							// 1, and only whole numbers parse.
							string filesizestr = strippedLineText.Substring(12, strippedLineText.Length - 12).Trim();
							// The text after column 12 may trim to empty (a tab or line end with
							// no size), and then there is no unit and the size stays 0.
							string unit = filesizestr.Length > 0 ? filesizestr.Substring(filesizestr.Length - 1, 1) : string.Empty;

							// 数値 * 1024^n
							long multiplication = 1;
							if (string.Compare(unit, "K", true) == 0)
							{
								multiplication = 1024;
							}
							else if (string.Compare(unit, "M", true) == 0)
							{
								multiplication = 1024 * 1024;
							}
							else if (string.Compare(unit, "G", true) == 0)
							{
								// 1024³ = 1073741824 still fits in an int. The T case needs the
								// long cast because 1024⁴ = 1099511627776 does not.
								multiplication = 1024 * 1024 * 1024;
							}
							else if (string.Compare(unit, "T", true) == 0)
							{
								multiplication = (long)1024 * 1024 * 1024 * 1024;
							}

							filesizestr = filesizestr.TrimEnd(new char[] { 'K', 'M', 'G', 'T', 'k', 'm', 'g', 't' });
							long.TryParse(filesizestr, out filesize);
							// Wraps on overflow (arithmetic is not checked); a
							// suffix with no parsable number leaves size 0, so "xK" gives 0 rather
							// than an error.
							filesize = filesize * multiplication;
						}
					}
				}

				// A line that yields no name gives null, even if its date and size parsed.
				if (!string.IsNullOrEmpty(filename))
				{
					// An entry whose image alt was [FILE], [DIR] or neither produces a record.
					if (filetype == FtpFileInfo.FileTypes.Unknown || filetype == FtpFileInfo.FileTypes.Directory || filetype == FtpFileInfo.FileTypes.File)
					{
						FtpFileInfo fi = new FtpFileInfo();
						fi.Date = filedate;
						fi.Time = filetime;
						fi.Group = "----";
						fi.Name = filename;
						fi.Permission = "----------";
						fi.Size = filesize;
						fi.User = "----";
						fi.FileType = filetype;

						return fi;
					}

				}
			
			}

			return null;
		}

		#region Toolkits

		private static string StripAllTags(string text)
		{
			// Removes every tag, and quoted attribute values may contain '>' without ending the
			// tag early.
			Regex re = new Regex("<(\"[^\"]*\"|'[^']*'|[^'\">])*>", RegexOptions.IgnoreCase | RegexOptions.Compiled);
			return re.Replace(text, "");
		}

		/// <summary>
		/// Proxyの通過後に変更される値が小数点を含めた文字から<br />
		/// 時刻書式が無くなったものからしか返ってこないため、<br />
		/// 個別にこのメソッドで補完する。
		/// </summary>
		/// <param name="text"></param>
		private static bool TryGetDateTimeFromHttpProxyList(string text, out string date, out string time)
		{
			// Needs at least three space-separated fields. Month and day names parse as en-US, and
			// the output date uses the yyyy/MM/dd pattern with the current culture's separator.
			date = string.Empty;
			time = string.Empty;

			string[] fields = text.Split(new char[] { ' ' },StringSplitOptions.RemoveEmptyEntries);
			if (fields.Length >= 3)
			{
				// $1 年
				// $2 月
				// $3 日
				// $4 時刻

				bool isTimeExist = false;
				bool yearAssumed = false;

				string checkedTime = fields[fields.Length - 1];
				Regex re = new Regex(":", RegexOptions.Compiled);
				// A trailing field containing a colon is taken as the time. With exactly three
				// fields it replaces the time with the current year, so "Jan 5 12:34" parses as
				// "Jan 5 <this year>", or last year when that date is after today.
				if (re.IsMatch(checkedTime))
				{
					time = checkedTime;
					if (fields.Length == 3)
					{
						fields[fields.Length - 1] = DateTime.Now.Year.ToString();
						yearAssumed = true;
					}
					else
					{
						// With four or more fields, a trailing time is kept separate and left out
						// of the date text, so "MMM dd yyyy hh:mm" parses as "MMM dd yyyy".
						isTimeExist = true;
					}
				}

				string dateText = string.Empty;
				// count is 1 only when a separate trailing time must be excluded from the date
				// text.
				for (int i = 0, count = isTimeExist ? 1 : 0; i < fields.Length - count; i++)
				{
					dateText += fields[i] + " ";
				}
				dateText = dateText.Trim();

				// The formats cover a month name or number, two- or four-digit years, and forms
				// that start with a weekday.
				string[] formats =
			{
				"MMM dd yyyy", "MMM d yyyy", "MMM dd yy", "MMM d yy",
				"MM dd yyyy", "MM d yyyy", "MM d yy",
				"ddd dd MMM yyyy", "ddd d MMM yyyy", "ddd dd MMM yy", "dddd d MMM yy"
			};

				DateTime parsedDate;
				if (DateTime.TryParseExact(dateText, formats, System.Globalization.CultureInfo.CreateSpecificCulture("en-us"), System.Globalization.DateTimeStyles.None, out parsedDate))
				{
					if (yearAssumed && parsedDate > DateTime.Today)
					{
						parsedDate = parsedDate.AddYears(-1);
					}
					date = parsedDate.ToString("yyyy/MM/dd");
					return true;
				}
				else
				{
					// On failure, both outputs are cleared, so a time found above is not returned
					// without a date.
					date = string.Empty;
					time = string.Empty;

					return false;
				}
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Proxyの通過後に変更される値がkbを与えられない文字（カンマを含む）から<br />
		/// 数値のみしか返ってこないか、ディレクトリタグだけ残して消されるため、<br />
		/// 個別にこのメソッドで補完する。
		/// </summary>
		/// <param name="text"></param>
		private static string GetSizeFromHttpProxyList(string text)
		{
			// まず、サイズチェック
			Regex markupRegex = new Regex("[<>]", RegexOptions.IgnoreCase | RegexOptions.Compiled);
			// Any angle bracket rejects the text, so a literal "<DIR>" tag is not accepted; only
			// bare text containing DIR or Directory maps to the marker.
			if (markupRegex.IsMatch(text))
			{
				return string.Empty;
			}

			// 日付処理を一緒に入れてもいいが、
			// 日付を省略して日付が以前の値のまま更新されない可能性がある
			string checkedSizestr = string.Empty;
			text = text.Trim();
			long parsedNumber;
			// The default integer style allows surrounding whitespace and a sign but not commas,
			// so " 0012 " becomes "12", while "1,234" gives an empty string.
			if (long.TryParse(text, out parsedNumber))
			{
				checkedSizestr = parsedNumber.ToString();
			}
			else
			{
				Regex re = new Regex("(DIR)|(Directory)", RegexOptions.IgnoreCase | RegexOptions.Compiled);
				if (re.IsMatch(text))
				{
					checkedSizestr = "<DIR>";
				}
			}

			return checkedSizestr;
		}

		/// <summary>
		/// Convenience overload that discards the line with its anchors removed.
		/// </summary>
		private static string GetNameFromHttpProxyList(string text)
		{
			string strippedText;
			return GetNameFromHttpProxyList(text, out strippedText);
		}

		private static string GetNameFromHttpProxyList(string text, out string strippedStr)
		{
			string checkedName = string.Empty;

			// Matches only tags written "<a " with a space. The link text runs lazily to the first
			// closing </a>.
			Regex re = new Regex(@"<a (""[^""]*""|'[^']*'|[^'"">])*>(.+?)</a>", RegexOptions.IgnoreCase | RegexOptions.Compiled);
			MatchCollection mc = re.Matches(text);

			if (mc.Count > 0)
			{
				Regex tagRegex = new Regex("<(\"[^\"]*\"|'[^']*'|[^'\">])*>", RegexOptions.IgnoreCase | RegexOptions.Compiled);
				string checkedStr;
				foreach (Match m in mc)
				{
					// Inner tags are removed from the anchor. The first anchor whose remaining
					// text is non-empty gives the name, trimmed.
					checkedStr = tagRegex.Replace(m.Value, "");

					if (!string.IsNullOrEmpty(checkedStr))
					{
						// 後々見れば後方にスペースを付加してるのがわかるというもの
						checkedName = checkedStr.Trim();
						break;
					}
				}

				// Every anchor is removed from the returned text, including any that come after
				// the one that supplied the name.
				strippedStr = re.Replace(text, "");
			}
			else
			{
				strippedStr = text;
			}

			return checkedName;
		}

		private static string[] GetTagsOfAnchor(string line)
		{
			List<string> list = new List<string>();

			// The match is lazy and does not use Singleline, so each match ends at the nearest
			// "/a>" and cannot span a line break.
			string anchor = "(<a .+?/a>)";
			Regex re = new Regex(anchor, RegexOptions.IgnoreCase | RegexOptions.Compiled);
			MatchCollection mc = re.Matches(line);

			foreach (Match m in mc)
			{
				list.Add(m.Value);
			}

			return list.ToArray();
		}

		private static string[] GetTagsOfImage(string line)
		{
			List<string> list = new List<string>();

			// The lazy match ends at the first '>', so one tag is returned per match.
			string image = "(<img .+?>)";
			Regex re = new Regex(image, RegexOptions.IgnoreCase | RegexOptions.Compiled);
			MatchCollection mc = re.Matches(line);

			foreach (Match m in mc)
			{
				list.Add(m.Value);
			}

			return list.ToArray();
		}

		private static string GetInAttributeOfAlt(string tag)
		{
			//alt="[FILE]"
			//alt="[DIR]"
			string altRexStr = "alt=\\\"(.+?)\\\"";
			// Captures the first double-quoted alt value. A tag without one gives an empty string,
			// because the failed match's capture group is empty.
			Regex re = new Regex(altRexStr, RegexOptions.IgnoreCase | RegexOptions.Compiled);
			Match m = re.Match(tag);

			if (m.Groups.Count > 0)
			{
				return m.Groups[1].Value;
			}
			else
			{
				return m.Value;
			}
		}

		#endregion
	}

	#endregion
}
