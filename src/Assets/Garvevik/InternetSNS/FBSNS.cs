/*
 * Plain data holder for a link share: link, name, caption, description and image URL.
 */
using UnityEngine;

namespace Garvevik
{
	public class FBShareParameter
	{
		public string link;
		public string linkName;
		public string linkCaption;
		public string linkDesc;
		public string imageURL;

	}

}
