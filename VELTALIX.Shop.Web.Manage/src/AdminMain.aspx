<%@ Page Language="C#" %>
<!DOCTYPE html>
<html>
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>后台管理系统</title>
</head>
<body style="font-size:12px;">
    <div style="margin:40px; font-size:16px;">欢迎使用后台管理系统</div>
</body>
</html>
