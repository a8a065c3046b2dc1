/*
 * Code-behind for a page that adds or edits one menu department record, depending on whether the
 * "page" query value is "add" or "edit". On the first load it opens a MySQL connection from the
 * DBServer and DBName app settings and sets button and label text from a language XML file. It
 * then fills the form fields: for "add" the ID is the current maximum plus one, and for "edit" the
 * stored record is read using the "id" query value. On submit it builds a model from the form and
 * the productLevelId and groupId query values, passes it to the service's insert or update method,
 * and then redirects to the list page. Every service call uses the shared db and conn fields, so
 * connectDB must run before any of them.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections.Generic;

//database
using MySql.Data.MySqlClient;

//POSMySQL
using POSMySQL.POSControl;

//ClsModel
using ClsModel;

//ClsService
using ClsService;

public partial class MenuDeptSetting_addMenuDept : System.Web.UI.Page
{
    /// <summary>
    /// These two fields are handed to every service call on the page; conn is replaced by connectDB
    /// on each request.
    /// </summary>
    CDBUtil db = new CDBUtil();
    MySqlConnection conn = new MySqlConnection();

    MenuDeptService menuDeptService = new MenuDeptService();
    MenuGroupService menuGroupService = new MenuGroupService();
    ProductLevelService productLevelService = new ProductLevelService();

    ClsMenuDeptModel menuDeptModel = new ClsMenuDeptModel();
    ClsMenuGroupModel menuGroupModel = new ClsMenuGroupModel();
    ClsProductLevelModel productLevelModel = new ClsProductLevelModel();

    /// <summary>
    /// Set by callLanguageXml and read by Page_Load to build the back link, so callLanguageXml has
    /// to run first.
    /// </summary>
    string txtPrevPage = "";

    #region common

    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }

    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }

    /// <summary>
    /// AppSettings returns null for a missing key, so ToString throws if DBServer or DBName is
    /// absent from the configuration.
    /// </summary>
    protected void connectDB()
    {
        string ipAddr = "";
        string dbName = "";

        ipAddr = System.Web.Configuration.WebConfigurationManager.AppSettings["DBServer"].ToString();
        dbName = System.Web.Configuration.WebConfigurationManager.AppSettings["DBName"].ToString();

        conn = db.EstablishConnection(ipAddr, dbName);        
    }  

    #endregion

    #region regular
    protected void Page_Load(object sender, EventArgs e)
    {
        // Defaults the language to 2 when the session has none, so the check below always passes.
        if (Session["LangID"] == null)
        {
            Session["LangID"] = 2;
        }

        if (Session["LangID"] != null)
        {
            Convert.ToInt32(Session["LangID"].ToString());            

            connectDB();
            callLanguageXml();

            // Fields are filled only on the first load; on a postback the posted values stay in
            // the controls for btnSubmit_Click to read.
            if (!Page.IsPostBack)
            {
                string page = "";
                int id = 0;
                int groupId = 0;
                int productLevelId = 0;

                if (Request.QueryString.Get("page") != null)
                {
                    page = Request.QueryString.Get("page").ToString();
                }

                // Convert.ToInt32 turns a missing "id" into 0, so an edit link without an id looks
                // up record 0.
                if (page == "edit")
                {
                    id = Convert.ToInt32(Request.QueryString.Get("id"));
                }

                if (Request.QueryString.Get("groupId") != null)
                {
                    groupId = Convert.ToInt32(Request.QueryString.Get("groupId"));
                }

                if (Request.QueryString.Get("productLevelId") != null)
                {
                    productLevelId = Convert.ToInt32(Request.QueryString.Get("productLevelId"));
                }

                // If page is neither "add" nor "edit", the ID shows 0, the order shows "0", and
                // the name boxes keep their markup values.
                createTxtMenuDeptID(page, id);
                createTxtNameDefault(page, id);
                createTxtName1(page, id);
                createTxtName2(page, id);
                createTxtMenuDeptOrder(page, id);

                // The back link carries productLevelId and groupId, or 0 for each when it is
                // absent from the query string.
                previousPage.InnerHtml = "<a href='listMenuDept.aspx?productLevelId=" + productLevelId + "&groupId=" + groupId +
                                         "'><< " + txtPrevPage + "</a>";


            }
        }
    }
    /// <summary>
    /// For "add", if the highest stored ID is 14, the box shows 15. Both branches read element [0],
    /// so an empty result list throws.
    /// </summary>
    protected void createTxtMenuDeptID(string page, int id)
    {
        List<ClsMenuDeptModel> menuDeptList = new List<ClsMenuDeptModel>();    
    
        int menuDeptID = 0;

        if (page == "add")
        {
            menuDeptList = menuDeptService.getMaxMenuDeptID(db, conn);            
            menuDeptID = (menuDeptList[0].MenuDeptID + 1);
        }
        else if (page == "edit")
        {
            menuDeptList = menuDeptService.getMenuDept(db, conn, id);            
            menuDeptID = menuDeptList[0].MenuDeptID;
        }

        txtMenuDeptID.Text = menuDeptID.ToString();
    }
    /// <summary>
    /// Only edit mode copies the stored default name; in add mode the box is left as declared in
    /// the markup.
    /// </summary>
    protected void createTxtNameDefault(string page, int id)
    {
        List<ClsMenuDeptModel> menuDeptList = new List<ClsMenuDeptModel>();  
    
        if (page == "edit")
        {
            menuDeptList = menuDeptService.getMenuDept(db, conn, id);            
            txtNameDefault.Text = menuDeptList[0].MenuDeptName_0;
        }
    }
    protected void createTxtName1(string page, int id)
    {
        List<ClsMenuDeptModel> menuDeptList = new List<ClsMenuDeptModel>(); 
    
        if (page == "edit")
        {
            menuDeptList = menuDeptService.getMenuDept(db, conn, id);            
            txtName1.Text = menuDeptList[0].MenuDeptName_1;
        }
    }
    protected void createTxtName2(string page, int id)
    {
        List<ClsMenuDeptModel> menuDeptList = new List<ClsMenuDeptModel>(); 
    
        if (page == "edit")
        {
            menuDeptList = menuDeptService.getMenuDept(db, conn, id);            
            txtName2.Text = menuDeptList[0].MenuDeptName_2;
        }
    }
    /// <summary>
    /// Starts at "0" so a new department gets ordering 0 unless the user changes it.
    /// </summary>
    protected void createTxtMenuDeptOrder(string page, int id)
    {
        List<ClsMenuDeptModel> menuDeptList = new List<ClsMenuDeptModel>(); 
        
        txtDeptOrder.Text = "0";

        if (page == "edit")
        {
            menuDeptList = menuDeptService.getMenuDept(db, conn, id);            
            txtDeptOrder.Text = menuDeptList[0].MenuDeptOrdering.ToString();
        }
    }

    /// <summary>
    /// The page mode and the IDs are read again from the query string, because none of them is kept
    /// in a field across the postback.
    /// </summary>
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        ClsMenuDeptModel menuDeptModel = new ClsMenuDeptModel();

        List<ClsMenuDeptModel> menuDeptList = new List<ClsMenuDeptModel>();
        

        string page = "";

        if (Request.QueryString.Get("page")!=null)
        {
            page = Request.QueryString.Get("page").ToString();
        }


        string txtDeptId = "";
        string txtproductLevelID = "0";
        string strGroupId = "0";
        string txtNameDefault = "";
        string txtName1 = "";
        string txtName2 = "";
        string stDeptOrder = "";

        DateTime updateDate = DateTime.Now;


        if (Request.QueryString.Get("productLevelId") != null)
        {
            txtproductLevelID = Request.QueryString.Get("productLevelId").ToString(); 
        }

        if (Request.QueryString.Get("groupId") != null)
        {
            strGroupId = Request.QueryString.Get("groupId").ToString(); 
        }

        txtDeptId = txtMenuDeptID.Text;
        txtNameDefault = this.txtNameDefault.Text;
        txtName1 = this.txtName1.Text;
        txtName2 = this.txtName2.Text;
        stDeptOrder = txtDeptOrder.Text;

        // The ID comes from the text box, so the max-plus-one value computed on the first load is
        // the one that gets inserted.
        menuDeptModel.MenuDeptID = Convert.ToInt32(txtDeptId);
        menuDeptModel.ProductLevelID = Convert.ToInt32(txtproductLevelID);
        menuDeptModel.MenuGroupID = Convert.ToInt32(strGroupId);

        menuDeptModel.MenuDeptName_0 = txtNameDefault;
        menuDeptModel.MenuDeptName_1 = txtName1;
        menuDeptModel.MenuDeptName_2 = txtName2;

        // Convert.ToInt32 throws a FormatException if the order box holds non-numeric text, and
        // the record is then not saved.
        menuDeptModel.MenuDeptOrdering = Convert.ToInt32(stDeptOrder);
        menuDeptModel.UpdateDate = updateDate;

        // The insert and update methods take a list; here it always holds exactly one model.
        menuDeptList.Add(menuDeptModel);


        // Any other page value saves nothing and does not redirect.
        if (page == "add")
        {
            menuDeptService.insertMenuDept(db, conn, menuDeptList);

            Response.Redirect("listMenuDept.aspx?productLevelId=" + txtproductLevelID + "&groupId= " + strGroupId);
        }
        else if (page == "edit")
        {
            menuDeptService.updateMenuDept(db, conn, menuDeptList);
            Response.Redirect("listMenuDept.aspx?productLevelId=" + txtproductLevelID + "&groupId= " + strGroupId);
        }
    }



    #endregion

    #region Language
    /// <summary>
    /// Loads the entries for the session's language from Resources\Language05.xml under the
    /// application's physical path.
    /// </summary>
    protected void callLanguageXml()
    {
        string FileName = null;
        string FilePath = null;
        int LangID = Convert.ToInt32(Session["LangID"]);

        FileName = "Language05.xml";

        FilePath = Request.PhysicalApplicationPath;
        FilePath += @"\Resources\";
        FilePath += FileName;
        List<pRoMiSeLanguage.Language_Data> LangData = new List<pRoMiSeLanguage.Language_Data>();


        // The indexes below assume at least nine entries in a fixed order: 0 is the submit button,
        // 1 is the cancel button, 2 to 7 are the labels, and 8 is the back-link text.
        LangData = pRoMiSeLanguage.pRoMiSeLanguage.ListLangInfo(0x9C45, -1, -1, LangID, FilePath);

        //button
        btnSubmit.Text = LangData[0].Lang;
        btnCancel.Value = LangData[1].Lang;
        
        //others
        Label1.Text = LangData[2].Lang;
        Label2.Text = LangData[3].Lang;
        Label3.Text = LangData[4].Lang;
        Label4.Text = LangData[5].Lang;
        Label5.Text = LangData[6].Lang;
        Label6.Text = LangData[7].Lang;

        //previous page
        txtPrevPage = LangData[8].Lang;
    }

    #endregion
}
