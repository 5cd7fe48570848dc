/*
 * A drop-down pager in which page numbers are shown starting at 1, while the list's SelectedIndex
 * and every PageNumber it raises are zero-based. Choosing a page in the list or pressing first,
 * previous, next or last raises PageChanged with the target index, and the host sets its grid's
 * page from it. The host has to fill the list with SetupPageList and then set the selection after
 * each bind.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

public class PageChangedEventArgs : EventArgs
{
    private int pageNumber;
    public PageChangedEventArgs(int pageNum)
    {
        this.pageNumber = pageNum;
    }

    public int PageNumber
    {
        get { return this.pageNumber; }
    }
}

public partial class CustomPageControl : System.Web.UI.UserControl
{
    public event EventHandler<PageChangedEventArgs> PageChanged;

    protected void Page_Load(object sender, EventArgs e)
    {

    }

    protected void PagerPageList_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (PageChanged != null)
        {
            // The selected index is raised as the page number, so item "3" gives page 2.
            this.PageChanged(this, new PageChangedEventArgs(this.PagerPageList.SelectedIndex));
        }
    }

    public DropDownList PageList
    {
        get { return this.PagerPageList; }
    }

    /// <summary>
    /// An index past the last item is ignored, and the current selection stays.
    /// </summary>
    public void SetCurrentPageNumber(int pageNumber)
    {
        if (pageNumber <= this.PagerPageList.Items.Count - 1)
        {
            this.PagerPageList.SelectedIndex = pageNumber;
        }
    }

    /// <summary>
    /// Items are appended, so the caller clears the list first; three pages give items "1", "2" and
    /// "3" and the text " of 3 ".
    /// </summary>
    public void SetupPageList(int numberOfPages)
    {
        for (int i = 1; i <= numberOfPages; i++)
        {
            ListItem li = new ListItem(i.ToString());
            this.PagerPageList.Items.Add(li);
        }
        this.PageText.Text = "<strong> of " + numberOfPages.ToString() + " </strong>";
    }

    protected void bntGoToFirstPage_Click(object sender, ImageClickEventArgs e)
    {
        this.PageChanged(this, new PageChangedEventArgs(0));
    }

    protected void bntGoToPrevPage_Click(object sender, ImageClickEventArgs e)
    {
        // Previous and next are worked out from the list's current selection.
        this.PageChanged(this, new PageChangedEventArgs(this.PagerPageList.SelectedIndex - 1));
    }

    protected void bntGoToNextPage_Click(object sender, ImageClickEventArgs e)
    {
        this.PageChanged(this, new PageChangedEventArgs(this.PagerPageList.SelectedIndex + 1));
    }

    protected void bntGoToLastPage_Click(object sender, ImageClickEventArgs e)
    {
        this.PageChanged(this, new PageChangedEventArgs(this.PagerPageList.Items.Count - 1));
    }
}
