// The storefront's script. GetInnerData posts FuncNo and oID to the Ajax endpoint and hands its answer on.
function GetInnerData(funcNo, oID, done) {
    var xhr = new XMLHttpRequest();
    xhr.open('POST', '/UserControls/GetInnerData.aspx', true);
    xhr.setRequestHeader('Content-Type', 'application/x-www-form-urlencoded');
    xhr.onreadystatechange = function () {
        if (xhr.readyState == 4 && xhr.status == 200) done(xhr.responseText);
    };
    xhr.send('FuncNo=' + funcNo + '&oID=' + encodeURIComponent(oID));
}

function Val(id) {
    return document.getElementById(id).value.replace(/^\s+|\s+$/g, '');
}

// 0.0.1: a type's classes, fetched once into its flyout
function GetAjaxProductCat(id) {
    var div = document.getElementById('ProDiv' + id);
    if (div.innerHTML == '') GetInnerData('0.0.1', id, function (html) { div.innerHTML = html; });
}

// 1.3.7: the list address of a keyword
function SearchPro() {
    if (Val('txtSearchKey') == '') { alert('请输入搜索关键字'); return; }
    GetInnerData('1.3.7', Val('txtSearchKey'), function (url) { location.href = url; });
}

function userLogin() {
    location.href = '/UserCenter/Login.aspx?returl=' + encodeURIComponent(location.pathname + location.search);
}

function userRegister() {
    location.href = '/UserCenter/Register.aspx';
}

// 1.1.1: "0" free, "1" taken, "2" empty
function CheckUserAcc() {
    GetInnerData('1.1.1', Val('txtUserName'), function (r) {
        document.getElementById('accMsg').innerHTML = r == '0' ? '该用户名可以注册' : r == '1' ? '该用户名已经存在' : '请输入用户名';
    });
}

// 1.5.3: "1" a member's number, "0" no such member, "2" empty
function CheckSpreader() {
    GetInnerData('1.5.3', Val('txtSpreader'), function (r) {
        document.getElementById('spMsg').innerHTML = r == '1' ? '推荐人正确' : r == '0' ? '该会员号不存在' : '请输入推荐人会员号';
    });
}

function CehckInput() {
    if (Val('txtUserName') == '' || Val('txtUserPwd') == '' || Val('txtSpreader') == '' || Val('txtCode') == '') {
        alert('请填写用户名、密码、推荐人和验证码');
        return false;
    }
    if (Val('txtUserPwd') != Val('txtUserPwdQ')) {
        alert('两次密码不一致');
        return false;
    }
    return true;
}

function CehckInputLogin() {
    if (Val('txtUserName') == '' || Val('txtUserPwd') == '' || Val('txtCode') == '') {
        alert('请输入用户名、密码和验证码');
        return false;
    }
    return true;
}

// a product's option: one chosen per group, all of them kept in txtProParam0
var proParams = [];
function DoSelect(a, n) {
    var group = document.getElementsByClassName('param' + n);
    for (var i = 0; i < group.length; i++) group[i].className = 'param' + n;
    a.className = 'param' + n + ' on';
    proParams[n] = a.innerHTML;
    document.getElementById('txtProParam0').value = proParams.join(' ');
}

function GetProDelivery(price) {
    document.getElementById('proFreight').innerHTML = price;
}

// ---- cart, checkout and payment ----
// the product page's line "id,price,count,options": 1.2.6 adds it to the cart, 1.3.8 buys it now
function CartLine() {
    return Val('txtPro') + ',' + Val('txtProPrice') + ',' + Val('txtBuyCount') + ',' + Val('txtProParam0');
}

function AddShopCart() {
    GetInnerData('1.2.6', CartLine(), function (html) { document.getElementById('cartMsg').innerHTML = html; });
}

function BuyNow() {
    GetInnerData('1.3.8', CartLine(), function (r) {
        if (r.charAt(0) == '/') location.href = r; else document.getElementById('cartMsg').innerHTML = r;
    });
}

// 1.2.7: the mini-cart in the top bar; 1.2.8 deletes one of its lines
function ShowMiniCart() {
    GetInnerData('1.2.7', '', function (html) { document.getElementById('miniCart').innerHTML = html; });
}

function DeleteCart(id) {
    GetInnerData('1.2.8', id, ShowMiniCart);
}

// the cart page: 1.3.3 its totals; 1.3.1 one more, 1.2.9 one less, 1.4.0 a typed quantity, 1.3.2 delete, then the page anew
function CartTotal() {
    GetInnerData('1.3.3', '', function (html) { document.getElementById('cartTotal').innerHTML = html; });
}

function CartChange(funcNo, oID) {
    if (window.event) window.event.preventDefault();
    GetInnerData(funcNo, oID, function () { location.reload(); });
}

function PlusShopCart(id) { CartChange('1.3.1', id); }
function ReduceShopCart(id) { CartChange('1.2.9', id); }
function PlusShopCartCount(id, count) { CartChange('1.4.0', count + 'r' + id); }
function ShopDeleteCart(id) { if (confirm('确定删除该商品吗？')) CartChange('1.3.2', id); }

// orderAdd: the default address into the form, 1.3.5 the total of the chosen payment, 1.3.6 the order
var buyType = '';
function FillAddress() {
    var names = ['UserName', 'Address', 'Phone', 'Mobile'];
    for (var i = 0; i < names.length; i++) document.getElementById('txt' + names[i]).value = Val('txtd' + names[i]);
}

function ChoosePay(type) {
    buyType = type;
    GetInnerData('1.3.5', type + 'r' + Val('txtEndPrice'), function (html) { document.getElementById('payTotal').innerHTML = html; });
}

function AddOrder() {
    if (buyType == '' || Val('txtUserName') == '' || Val('txtAddress') == '' || (Val('txtPhone') == '' && Val('txtMobile') == '')) {
        alert('请填写收货人、地址和电话，并选择支付方式');
        return;
    }
    var fields = [Val('txtUserName'), Val('txtPhone'), Val('txtMobile'), Val('txtdDropDownListCityState'), Val('txtAddress'), buyType, Val('txtInvoice'), Val('txtNote'), buyType];
    GetInnerData('1.3.6', fields.join('-'), function (r) { if (r.charAt(0) == '/') location.href = r; else alert(r); });
}

// the confirmation page's payment choice
function SetType(type, url) {
    location.href = url;
}

// ---- member centre (UserCenter/*) ----
// 1.1.9, 1.2.1, 1.2.2: the province, city and district selects of the address form; a chosen province
// brings its cities, a chosen city its districts
function GetDropDownListState(code) {
    GetInnerData('1.1.9', code, function (html) { document.getElementById('areaState').innerHTML = html; });
}

function GetDropDownListCity(code) {
    GetInnerData('1.2.1', code, function (html) { document.getElementById('areaCity').innerHTML = html; });
    GetDropDownListCityState(code);
}

function GetDropDownListCityState(code) {
    GetInnerData('1.2.2', code, function (html) { document.getElementById('areaCityState').innerHTML = html; });
}

// the address being edited keeps its province, city and district
function InitAreaSelects() {
    GetDropDownListState(Val('txtDropDownListState'));
    GetInnerData('1.2.1', Val('txtDropDownListCity'), function (html) { document.getElementById('areaCity').innerHTML = html; });
    GetDropDownListCityState(Val('txtDropDownListCityState'));
}

function AddressInputCheck() {
    var district = document.getElementById('DropDownListCityState');
    if (Val('txtDA_UserName') == '' || !district || district.value == '0' || Val('txtDA_AreaCodeInfo') == '') {
        alert('请填写收货人、所在地区和详细地址');
        return false;
    }
    return true;
}

function SetPwd() {
    if (Val('txtPwd') == '' || Val('txtPwd') != Val('txtPwdQ')) {
        alert('请输入新密码，两次输入须一致');
        return false;
    }
    return true;
}

// Deposit's button: the page asks for no amount
function CheckDepositValue() {
    return true;
}

// 1.5.2: the site's daily sales of the last days, in place of the rebates list
function SaleRecord(days) {
    GetInnerData('1.5.2', days, function (html) { document.getElementById('rebateList').innerHTML = html; });
}
