/*
 * Renders the header with at most ten active top-menu categories, taken without any ordering.
 */
using Divisima.DAL;
using Microsoft.AspNetCore.Mvc;

namespace Divisima.WebUI.ViewComponents
{
	public class HeaderViewComponent:ViewComponent
	{
		
        public IViewComponentResult Invoke()
        {
			DefaultContext db = new DefaultContext();
			var categories = db.Categories.Where(c => c.isActive && c.isTopMenu).Take(10);
			return View(categories);
        }
    }
}
